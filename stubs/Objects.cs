// Stand-in for Unity's object model (UnityEngine): objects, game objects, components, transforms and
// scripts, with only the members that the game's scripts call, each doing the plain thing Unity does.
// This is not Unity; the host side (scenes, frames, input) is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // Unity's "fake null": a destroyed object compares equal to null and is false.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Live(o) is not null;
        static Object Live(Object o) => o is null || o.destroyed ? null : o;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// This is a shallow copy, so a field that refers to another object still refers to the
        /// original's object, even inside the copied hierarchy. Unity's Instantiate instead points
        /// such references at the matching parts of the clone.
        /// </summary>
        internal Object CopyFields() => (Object)MemberwiseClone();

        public static void Destroy(Object o)
        {
            if (o) Host.destroyQueue.Add(o);
        }

        /// <summary>
        /// This stub takes only a game object: a component or other asset throws an invalid cast
        /// here. Unity's Instantiate also clones a component, together with its object, or an
        /// asset.
        /// </summary>
        public static Object Instantiate(Object original) => Host.Clone((GameObject)original);

        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (go) go.transform.root.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;

        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.roots.Add(transform);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene => Host.roots.Contains(transform.root);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (Host.building || !InScene) return;
            if (!was && activeInHierarchy) Host.Activate(this);
            else if (was && !activeInHierarchy) Host.Deactivate(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // Scripts such as IgraPodaci have no parameterless constructor; Unity attaches them all the same.
            var c = type.GetConstructor(Type.EmptyTypes) != null
                ? (Component)Activator.CreateInstance(type)
                : (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            // A script built without a constructor also skips its field initializers, so enabled,
            // which Behaviour sets to true, starts false here. The frame loop then never calls
            // that script's OnEnable or Update. In Unity an added component starts enabled.
            c.gameObject = this;
            components.Add(c);
            if (!Host.building && InScene && activeInHierarchy) Host.Activate(this);
            return c;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                received |= Host.Call(b, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            return Host.ActiveTransforms().FirstOrDefault(t => PathMatches(t, parts))?.gameObject;
        }

        // "a/b" is an object b whose parent is a; a leading "/" asks for a root.
        static bool PathMatches(Transform t, string[] parts)
        {
            int first = parts[0] == "" ? 1 : 0;
            for (int i = parts.Length - 1; i >= first; i--, t = t.parent)
                if (t == null || t.name != parts[i]) return false;
            return first == 0 || t == null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                else Host.roots.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else Host.roots.Add(this);
            }
        }

        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string childName) => children.FirstOrDefault(c => c.name == childName);

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        // Position = parent position + parent scale x local position; rotation is not applied to children.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 d = value - parent.position, s = parent.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : Quaternion.Euler(parent.rotation.eulerAngles + localRotation.eulerAngles);
            set => localRotation = parent == null ? value : Quaternion.Euler(value.eulerAngles - parent.rotation.eulerAngles);
        }
    }
}
