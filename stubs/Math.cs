// Stand-in for Unity's math types (UnityEngine): vectors, Euler-angle rotations, Mathf and Random,
// with only the members that the game's scripts call. Not Unity.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        /// <summary>
        /// This prints three components with z as 0. Unity's own Vector2 prints only x and y.
        /// </summary>
        public override string ToString() => ((Vector3)this).ToString();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
        }

        /// <summary>
        /// Trailing zeros are dropped here, giving "(1, 0.5, 0)". Unity prints a fixed number of
        /// decimals for every component.
        /// </summary>
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    /// <summary>A rotation kept as its Euler angles (degrees), as the game only turns about z.</summary>
    public struct Quaternion
    {
        Vector3 euler;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
        public Vector3 eulerAngles => new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
        static float Wrap(float a) => ((a % 360) + 360) % 360;
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider.transform;
        public float distance { get; internal set; }
    }

    public struct Resolution
    {
        public int width, height;
    }
}
