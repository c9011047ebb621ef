// Stand-in for Unity's images, renderers, text, audio, animation, effects and the phone's cameras
// (UnityEngine). Images are decoded and encoded for real (StbImageSharp, StbImageWriteSharp); nothing is
// drawn or heard: audio, animation and effects keep only the state that can be read back. Not Unity.
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32, RGBA32, RGB24 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        byte[] rgba;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        /// <summary>Reads a PNG or JPG; false, and the texture unchanged, where the bytes are no image.</summary>
        public bool LoadImage(byte[] data)
        {
            try
            {
                var image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                width = image.Width; height = image.Height; rgba = image.Data;
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public byte[] EncodeToPNG()
        {
            using var stream = new MemoryStream();
            new ImageWriter().WritePng(rgba ?? new byte[width * height * 4], width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }

        public void Apply() { }
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
        public bool isFrontFacing { get; internal set; }
    }

    /// <summary>The phone's cameras: a back and a front one; a playing camera has the size asked for.</summary>
    public class WebCamTexture : Texture
    {
        readonly int requestedWidth, requestedHeight;

        public static WebCamDevice[] devices => new[]
        {
            new WebCamDevice { name = "Back Camera", isFrontFacing = false },
            new WebCamDevice { name = "Front Camera", isFrontFacing = true },
        };

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
        {
            name = this.deviceName = deviceName;
            this.requestedWidth = requestedWidth;
            this.requestedHeight = requestedHeight;
            width = height = 16;
        }

        public string deviceName { get; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; width = requestedWidth; height = requestedHeight; }
        public void Stop() { isPlaying = false; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Bounds bounds { get; private set; }

        /// <summary>A sprite at 100 pixels a unit, its bounds around the pivot (0..1 of the rect).</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            var size = new Vector3(rect.width / 100f, rect.height / 100f, 0.2f);
            var center = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0);
            return new Sprite { texture = texture, name = texture.name, bounds = new Bounds(center, size) };
        }
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
        public Material(string name = "") { this.name = name; }
    }

    public class Renderer : Component
    {
        Material shared;
        public Material material { get => shared ??= new Material(name); set => shared = value; }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Mesh : Object
    {
        public Vector2[] uv { get; set; }
    }

    public class MeshFilter : Component
    {
        Mesh own;
        public Mesh mesh { get => own ??= new Mesh(); set => own = value; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>Plays only while the source is enabled and its object active, as Unity does.</summary>
        public void Play()
        {
            if (enabled && gameObject.activeInHierarchy) isPlaying = true;
        }

        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1;
        public float normalizedTime { get; set; }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string played;

        public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState();
        public bool Play(string clip) { played = clip; return true; }
        public bool IsPlaying(string clip) => played == clip;
    }

    public class Animator : Behaviour
    {
        /// <summary>Host-facing: the triggers set, in order (the stand-in plays nothing).</summary>
        public List<string> Triggers { get; } = new List<string>();
        public void SetTrigger(string name) => Triggers.Add(name);
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }
        public void Emit(int count) => particleCount += count;
    }
}
