// Stand-in for the Unity player loop: the host-facing class that the example program and the tests
// drive. It keeps the scene, runs frames (Start, Update, coroutines, destroys, level loads), takes the
// input of each frame, and prints and records what the game shows outside itself. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Game time that each frame adds, in seconds.</summary>
        public const float FrameStep = 0.02f;

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Task> downloads = new List<Task>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        static string pendingLevel;
        static long frame;

        public static double time { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static int Vibrations { get; internal set; }
        public static List<string> Printed { get; } = new List<string>();
        public static IReadOnlyList<Transform> Roots => roots;

        /// <summary>Registers the loader that builds the scene of that name.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Starts afresh, as a new run of the player: empty scene, time 0, these folder and screen.</summary>
        public static void Reset(string dataFolder, int screenWidth = 1280, int screenHeight = 720)
        {
            roots.Clear(); destroyQueue.Clear(); coroutines.Clear(); downloads.Clear(); Printed.Clear();
            pendingLevel = null; frame = 0; time = 0; QuitRequested = false; Vibrations = 0;
            Application.persistentDataPath = Application.dataPath = dataFolder;
            Application.loadedLevelName = "";
            Screen.width = screenWidth; Screen.height = screenHeight;
            AudioListener.volume = 1;
            PlayerPrefs.Reset();
            Input.Reset();
        }

        /// <summary>Loads a scene at once (the player's first scene).</summary>
        public static void LoadScene(string name) { pendingLevel = name; EndOfFrame(); }

        /// <summary>Turns an object into a prefab: it leaves the scene and is only instantiated.</summary>
        public static GameObject Prefab(GameObject g) { roots.Remove(g.transform); return g; }

        internal static void LoadLevel(string name) => pendingLevel = name;

        /// <summary>Where a finger lands on an object: the centre of its box collider (3D, else 2D), else its position.</summary>
        public static Vector3 CentreOf(GameObject g) =>
            g.GetComponent<BoxCollider>()?.WorldCenter ?? g.GetComponent<BoxCollider2D>()?.WorldCenter ?? g.transform.position;

        /// <summary>Fingers go down at these screen points: their phase is Began for the next frame.</summary>
        public static void TouchDown(params Vector2[] points)
        {
            foreach (var p in points)
                Input.touches.Add(new Touch { position = p, phase = TouchPhase.Began });
        }

        /// <summary>The fingers move by these screen distances over the next frame.</summary>
        public static void TouchMove(params Vector2[] deltas)
        {
            for (int i = 0; i < deltas.Length && i < Input.touches.Count; i++)
            {
                var t = Input.touches[i];
                Input.touches[i] = new Touch { position = new Vector2(t.position.x + deltas[i].x, t.position.y + deltas[i].y), phase = TouchPhase.Moved };
            }
        }

        /// <summary>These fingers (by touch index), else every finger, lift in the next frame.</summary>
        public static void TouchUp(params int[] fingers)
        {
            for (int i = 0; i < Input.touches.Count; i++)
                if (fingers.Length == 0 || fingers.Contains(i))
                    Input.touches[i] = new Touch { position = Input.touches[i].position, phase = TouchPhase.Ended };
        }

        /// <summary>The back key comes up in the next frame.</summary>
        public static void BackKey() => Input.backKey = true;

        public static void Print(string line)
        {
            Console.WriteLine(line);
            Printed.Add(line);
        }

        public static void Frame()
        {
            frame++;
            time += FrameStep;
            var behaviours = ActiveTransforms().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started && Alive(b))) { b.started = true; Call(b, "Start", null); }
            foreach (var b in behaviours.Where(b => b.started && Alive(b))) Call(b, "Update", null);
            RunCoroutines();
            EndOfFrame();
            Input.EndFrame();
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Wait(double seconds)
        {
            for (double end = time + seconds - FrameStep / 2; time < end && !QuitRequested;) Frame();
        }

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static IEnumerable<Transform> ActiveTransforms()
        {
            foreach (var r in roots.ToList())
                foreach (var t in Walk(r, true)) yield return t;
        }

        internal static IEnumerable<Transform> Walk(Transform t, bool activeOnly)
        {
            if (activeOnly && !t.gameObject.activeSelf) yield break;
            yield return t;
            foreach (var c in t.children.ToList())
                foreach (var d in Walk(c, activeOnly)) yield return d;
        }

        // Awake once, then OnEnable, for each script of an object that has just become active in the hierarchy.
        internal static void Activate(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awake) { b.awake = true; Call(b, "Awake", null); }
                if (!b.live && b.enabled && g.activeInHierarchy) { b.live = true; Call(b, "OnEnable", null); }
            }
            foreach (var c in g.transform.children.ToList()) Activate(c.gameObject);
        }

        // A deactivated object's scripts stop their coroutines.
        internal static void Deactivate(GameObject g)
        {
            foreach (var t in Walk(g.transform, false))
                foreach (var b in t.gameObject.components.OfType<MonoBehaviour>())
                {
                    // A script is only marked as not live here. OnDisable is never called in this
                    // stub, unlike Unity, which calls it when an object is deactivated.
                    b.live = false;
                    StopCoroutines(b);
                }
        }

        static void StopCoroutines(MonoBehaviour b)
        {
            foreach (var c in coroutines.Where(c => c.owner == b)) c.done = true;
        }

        /// <summary>Calls a script's method of that name (any access), with the value where it takes one; false where it has none.</summary>
        internal static bool Call(MonoBehaviour b, string name, object value)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return false;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.steppedAt = frame;
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                c.wait = c.routine.Current;
                if (c.wait is WaitForSeconds w) c.resumeAt = time + w.seconds;
            }
            catch (Exception e)
            {
                c.done = true;
                Debug.LogException(e);
            }
        }

        static void RunCoroutines()
        {
            // A download is done when its frame comes: the frame waits for the requests under way.
            if (downloads.Count > 0)
            {
                try { Task.WaitAll(downloads.ToArray(), TimeSpan.FromSeconds(30)); } catch (AggregateException) { }
                downloads.RemoveAll(t => t.IsCompleted);
            }
            foreach (var c in coroutines.ToList())
            {
                if (c.done || c.steppedAt == frame || !Ready(c)) continue;
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>
        /// WaitForFixedUpdate and any other value resume on the next frame in this stub. Unity
        /// resumes a WaitForFixedUpdate after the next physics step.
        /// </summary>
        static bool Ready(Coroutine c) => c.wait switch
        {
            WaitForSeconds _ => time >= c.resumeAt - 1e-6,
            WWW w => w.isDone,
            Coroutine k => k.done,
            _ => true,
        };

        static void EndOfFrame()
        {
            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingLevel == null) return;
            string level = pendingLevel;
            pendingLevel = null;
            if (!scenes.TryGetValue(level, out var build))
            {
                Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (var r in roots.ToList().Where(r => !r.gameObject.keep)) DestroyNow(r.gameObject);
            Application.loadedLevelName = level;
            var before = roots.ToList();
            building = true;
            try { build(); } finally { building = false; }
            foreach (var r in roots.Except(before).ToList()) Activate(r.gameObject);
        }

        /// <summary>
        /// No OnDisable or OnDestroy is called on destroyed scripts in this stub, unlike Unity,
        /// which calls both for scripts that were active.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b) StopCoroutines(b);
                return;
            }
            if (!(o is GameObject) && !(o is Component)) { o.destroyed = true; return; } // a texture or other asset
            var g = (o as GameObject) ?? ((Component)o).gameObject;
            Deactivate(g);
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            roots.Remove(g.transform);
            foreach (var t in Walk(g.transform, false).ToList())
            {
                t.gameObject.destroyed = true;
                foreach (var k in t.gameObject.components) k.destroyed = true;
            }
        }

        // Instantiate: the object with its children and components, field values copied, named "X(Clone)".
        internal static GameObject Clone(GameObject original)
        {
            var copy = CloneTree(original, null);
            copy.name = original.name + "(Clone)";
            if (!building) Activate(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject g, Transform parent)
        {
            var n = new GameObject(g.name) { active = g.active };
            if (parent != null) n.transform.parent = parent;
            n.transform.localPosition = g.transform.localPosition;
            n.transform.localScale = g.transform.localScale;
            n.transform.localRotation = g.transform.localRotation;
            foreach (var c in g.components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.CopyFields();
                k.gameObject = n;
                if (k is MonoBehaviour b) b.awake = b.live = b.started = false;
                n.components.Add(k);
            }
            foreach (var child in g.transform.children) CloneTree(child.gameObject, n.transform);
            return n;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double resumeAt;
        internal long steppedAt;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
