// Stand-in for Unity's platform services (UnityEngine) on an Android phone: application, screen, touch
// input and the back key, PlayerPrefs kept in a file, Resources read from the build output, the log,
// WWW downloads, vibration, and the Android activity behind the game, which prints and records each
// call and answers nothing (no ad video, no purchase, no picked picture). Not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }
    public enum SystemLanguage { English }
    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public static class Application
    {
        public static bool isEditor => false;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static string persistentDataPath { get; internal set; }
        public static string dataPath { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name) => Host.LoadLevel(name);
        /// <summary>
        /// Unity opens the address in the device's browser; this stub only prints it.
        /// </summary>
        public static void OpenURL(string url) => Host.Print("OpenURL: " + url);
        /// <summary>
        /// Unity closes the player; this stub only sets a flag on Host.
        /// </summary>
        public static void Quit() => Host.QuitRequested = true;

        /// <summary>The renderer is not rebuilt: writes a blank PNG of the screen's size x superSize at persistentDataPath + filename.</summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            var shot = new Texture2D(Screen.width * superSize, Screen.height * superSize);
            File.WriteAllBytes(persistentDataPath + filename, shot.EncodeToPNG());
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 unless Host sets it, whereas Unity reports the device's real screen
        /// size.
        /// </summary>
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }

    public static class Handheld
    {
        /// <summary>The device is not rebuilt: each call is counted in Host.Vibrations.</summary>
        public static void Vibrate() => Host.Vibrations++;
    }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    /// <summary>Fingers as the host sets them frame by frame; the mouse follows the first finger.</summary>
    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static bool backKey;

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static Vector3 mousePosition => touches.Count > 0 ? (Vector3)touches[0].position : lastMouse;
        static Vector3 lastMouse;

        public static bool GetMouseButtonDown(int button) => Phase(button) == TouchPhase.Began;
        public static bool GetMouseButtonUp(int button) => Phase(button) == TouchPhase.Ended;
        public static bool GetMouseButton(int button) => Phase(button) is TouchPhase p && p != TouchPhase.Ended;
        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Escape && backKey;
        static TouchPhase? Phase(int button) => button == 0 && touches.Count > 0 ? touches[0].phase : null;

        internal static void Reset() { touches.Clear(); backKey = false; lastMouse = Vector3.zero; }

        internal static void EndFrame()
        {
            if (touches.Count > 0) lastMouse = touches[0].position;
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
            backKey = false;
        }
    }

    /// <summary>Kept in PlayerPrefs.txt under persistentDataPath, written at each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Prefs => prefs ??= Read();
        internal static void Reset() => prefs = null;

        static Dictionary<string, object> Read()
        {
            var d = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return d;
            foreach (var line in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(l => l.Length == 3))
            {
                string value = Uri.UnescapeDataString(line[2]);
                d[line[0]] = line[1] == "int" ? int.Parse(value, CultureInfo.InvariantCulture) : value;
            }
            return d;
        }

        static void Set(string key, object value)
        {
            Prefs[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t"
                + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        /// <summary>
        /// Empty, because every Set already writes the file, whereas Unity writes PlayerPrefs to
        /// disk on Save or when the player quits.
        /// </summary>
        public static void Save() { }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
        public override string ToString() => text;
    }

    /// <summary>Reads src/Assets/Resources as copied into the build output: images, .xml and .txt.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var o)) return o;
            string full = Path.Combine(Root, path), dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            var found = file != "" && Directory.Exists(dir)
                ? Directory.GetFiles(dir, file + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault() : null;
            return loaded[path] = found == null ? null : FromFile(found);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            // Textures are wrapped in sprites at 100 pixels a unit with a centred pivot, whereas
            // Unity returns sprites as they were imported, with their own pivot and pixels per
            // unit.
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(FromFile)
                .Select(o => typeof(T) == typeof(Sprite) && o is Texture2D t ? Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f)) : o)
                .OfType<T>().ToArray();
        }

        /// <summary>
        /// Empty and returns nothing, and the loaded cache keeps every asset, whereas Unity frees
        /// assets that nothing references and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        static Object FromFile(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".xml":
                case ".txt":
                    return new TextAsset(File.ReadAllText(file)) { name = name };
                case ".png":
                case ".jpg":
                    var t = new Texture2D(2, 2) { name = name };
                    t.LoadImage(File.ReadAllBytes(file));
                    return t;
                default:
                    return null;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(Convert.ToString(message, CultureInfo.InvariantCulture));
        public static void LogError(object message) => Host.Print("Error: " + message);
        public static void LogException(Exception e) => Host.Print("Exception: " + e);
    }

    /// <summary>Downloads over http(s) with HttpClient, or reads a file:// address from disk.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task<byte[]> request;

        public WWW(string url)
        {
            this.url = url;
            request = Fetch(url);
            Host.downloads.Add(request);
        }

        static Task<byte[]> Fetch(string url)
        {
            if (url.StartsWith("file://", StringComparison.Ordinal))
            {
                string path = url.Substring("file://".Length);
                while (path.StartsWith("//", StringComparison.Ordinal)) path = path.Substring(1);
                try { return File.ReadAllBytesAsync(path); }
                catch (Exception e) { return Task.FromException<byte[]>(e); } // a missing file is the download's error
            }
            if (url.StartsWith("http://", StringComparison.Ordinal) || url.StartsWith("https://", StringComparison.Ordinal))
                return http.GetByteArrayAsync(url);
            return Task.FromException<byte[]>(new ArgumentException("<url> malformed: " + url));
        }

        public string url { get; }
        public bool isDone => request.IsCompleted;
        public string error => request.IsFaulted ? request.Exception.InnerException.Message : null;
        public byte[] bytes => request.IsCompletedSuccessfully ? request.Result : new byte[0];
        public string text => new StreamReader(new MemoryStream(bytes), Encoding.UTF8).ReadToEnd();

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                LoadImageIntoTexture(t);
                return t;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture) => texture.LoadImage(bytes);
        public void Dispose() { }
    }

    public class WWWForm
    {
        readonly List<byte[]> parts = new List<byte[]>();
        /// <summary>
        /// The field and file names are dropped, and data is just the raw bytes joined, whereas
        /// Unity builds a multipart/form-data body with a part per field.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => parts.Add(contents ?? new byte[0]);
        public byte[] data => parts.SelectMany(p => p).ToArray();
    }

    /// <summary>The Android activity's stand-in: each call is printed ("Android: Method(args)") and answers nothing.</summary>
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>
        /// Unity invokes the Java method through JNI; this stub only prints the call and ignores
        /// className.
        /// </summary>
        public void Call(string methodName, params object[] args) =>
            Host.Print("Android: " + methodName + "(" + string.Join(", ", args) + ")");

        /// <summary>
        /// Reads no Java field and returns a new stub object named after the field. Any T other
        /// than AndroidJavaObject or one of its base types fails the cast, whereas Unity returns
        /// the field's value.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
