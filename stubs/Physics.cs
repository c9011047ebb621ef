// Stand-in for Unity's camera and physics (UnityEngine): an orthographic camera looking along +z,
// box colliders hit by rays along the view, and 2D boxes that test a point. Not Unity.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        public float nearClipPlane { get; set; } = 0.3f;
        public float aspect => Screen.width / (float)Screen.height;

        /// <summary>The active camera named "Main Camera".</summary>
        public static Camera main => Host.ActiveTransforms()
            .Where(t => t.name == "Main Camera").Select(t => t.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                               c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize,
                               c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
                               ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height,
                               p.z - c.z);
        }

        /// <summary>
        /// Always points along +z from an orthographic point, whereas Unity follows the camera's
        /// rotation and, for a perspective camera, spreads rays from its position.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) =>
            new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), Vector3.forward);
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box collider of an active object that the ray (along +z) passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var t in Host.ActiveTransforms())
                foreach (var box in t.gameObject.components.OfType<BoxCollider>().Where(b => b.enabled))
                {
                    Vector3 c = box.WorldCenter, s = box.WorldSize;
                    // The ray's direction is ignored. A ray that starts inside a box hits it at
                    // distance 0, whereas Unity reports no hit for a collider that contains the
                    // origin.
                    if (Math.Abs(ray.origin.x - c.x) > s.x / 2 || Math.Abs(ray.origin.y - c.y) > s.y / 2) continue;
                    float near = c.z - s.z / 2 - ray.origin.z, far = c.z + s.z / 2 - ray.origin.z;
                    if (far < 0 || near > maxDistance) continue;
                    float d = Math.Max(near, 0);
                    if (d < best) { best = d; hit = new RaycastHit { collider = box, distance = d }; }
                }
            return hit.collider != null;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal Vector3 WorldCenter => transform.position + Vector3.Scale(transform.lossyScale, center);
        internal Vector3 WorldSize => Abs(Vector3.Scale(transform.lossyScale, size));
        internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
    }

    public class Collider2D : Behaviour
    {
        public virtual bool OverlapPoint(Vector2 point) => false;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public Vector2 offset { get; set; }
        internal Vector3 WorldCenter => transform.position + Vector3.Scale(transform.lossyScale, offset);

        public override bool OverlapPoint(Vector2 point)
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            Vector3 c = WorldCenter, s = BoxCollider.Abs(Vector3.Scale(transform.lossyScale, size));
            return Math.Abs(point.x - c.x) <= s.x / 2 && Math.Abs(point.y - c.y) <= s.y / 2;
        }
    }
}
