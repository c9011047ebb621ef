/*
 * Runs the game from text commands. Start puts the scripts' static fields back to values captured
 * earlier, resets Host, registers the scene loaders and loads Splash. Command turns each line into
 * touches, key presses, waits or a screen listing, and it calls Host.Frame after input so the
 * scripts see it. Command returns false after "quit" or once Host reports that the game asked to
 * quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>The engine's part of a run of the game: starts it at Splash and turns commands into frames of input.</summary>
public static class Game
{
    /// <summary>
    /// Start fills this map while it is null. It maps each static field that is neither const nor
    /// readonly, in the types of the scripts' assembly, to the value the field held at that moment.
    /// </summary>
    static Dictionary<FieldInfo, object> firstValues;

    /// <summary>Starts the game afresh, as a new run of the app would: the scripts' static state as at first, then Splash.</summary>
    public static void Start(string dataFolder, int screenWidth = 1280, int screenHeight = 720, string moreGamesAddress = "")
    {
        firstValues ??= typeof(BiranjeGlavna).Assembly.GetTypes().Where(t => !t.Name.StartsWith("<") && !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        // Strings, value types and nulls are written back as captured. Any other object is
        // replaced by a new instance of its runtime type, so a list starts empty instead of
        // carrying over what a run added to the captured one. Activator throws for a type that has
        // no parameterless constructor.
        foreach (var (field, value) in firstValues)
            field.SetValue(null, value is null || value is string || value.GetType().IsValueType ? value : Activator.CreateInstance(value.GetType()));
        // The statics are reset first, so the address that Register stores in Scenes survives the
        // reset.
        Host.Reset(dataFolder, screenWidth, screenHeight);
        Scenes.Register(moreGamesAddress);
        Host.LoadScene("Splash");
    }

    /// <summary>Runs one command; false once the game has ended.</summary>
    public static bool Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return !Host.QuitRequested;
        // rest keeps the inner spaces, so "click Pivot Monster" looks for an object named "Pivot
        // Monster".
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                // A click takes three frames: one with the finger down, then the two from Lift. An
                // unknown name passes no frame.
                if (!TouchDown(rest)) break;
                Host.Frame();
                Lift();
                break;
            case "down":
                // With four or more words, the last two are the world x and y of a second finger
                // and the words between them are the name. For example, "down A B 1 2" presses "A
                // B" together with a finger at (1, 2).
                bool second = words.Length >= 4;
                if (TouchDown(second ? string.Join(" ", words.Skip(1).Take(words.Length - 3)) : rest,
                              second ? new Vector3(Number(words[^2]), Number(words[^1])) : (Vector3?)null))
                    Host.Frame();
                break;
            case "move":
                // This is pixels per world unit. A height of 720 with orthographicSize 10 gives
                // 720 / 20 = 36, so "move 1 0" passes (36, 0). The values are only scaled, not
                // shifted by the camera, and an unpaired last number is dropped.
                float pixels = Screen.height / (2 * Camera.main.orthographicSize);
                Host.TouchMove(Enumerable.Range(0, (words.Length - 1) / 2)
                    .Select(i => new Vector2(Number(words[1 + 2 * i]) * pixels, Number(words[2 + 2 * i]) * pixels)).ToArray());
                Host.Frame();
                break;
            case "up":
                Lift();
                break;
            case "escape":
                Host.BackKey();
                Host.Frame();
                break;
            case "wait":
                Host.Wait(Number(rest));
                break;
            case "pick":
                GameObject.Find("Kontrolor").SendMessage("PutanjaSlike", rest);
                break;
            case "screen":
                Console.Write(ScreenText());
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return !Host.QuitRequested;
    }

    /// <summary>
    /// Invariant culture parses "0.5" the same under any system locale. Text that is not a number
    /// throws a FormatException.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // The fingers lift for a frame, then a frame passes with none.
    static void Lift()
    {
        Host.TouchUp();
        Host.Frame();
        Host.Frame();
    }

    static bool TouchDown(string name, Vector3? secondFinger = null)
    {
        var target = GameObject.Find(name);
        if (!target)
        {
            Console.WriteLine("no active object " + name);
            return false;
        }
        var camera = Camera.main;
        // The target's centre comes first and the optional second finger after it. Each point is
        // projected to the screen, and its z is dropped by the conversion to Vector2.
        var points = new[] { Host.CentreOf(target), secondFinger }.Where(p => p != null).Select(p => (Vector2)camera.WorldToScreenPoint(p.Value));
        Host.TouchDown(points.ToArray());
        return true;
    }

    /// <summary>What the screen would show: the active objects with their texts, textures, sprites, positions and scales.</summary>
    public static string ScreenText()
    {
        var text = new StringBuilder("--- screen: " + Application.loadedLevelName + "\n");
        foreach (var root in Host.Roots.ToList()) Describe(root, 0, text);
        return text.ToString();
    }

    static void Describe(Transform t, int depth, StringBuilder text)
    {
        // An object whose own active flag is off is skipped together with its whole subtree.
        if (!t.gameObject.activeSelf) return;
        text.Append(' ', 2 * depth).Append(t.name).Append(" at ").Append(t.position).Append(" scale ").Append(t.localScale);
        var mesh = t.GetComponent<TextMesh>();
        if (mesh != null) text.Append(" text \"").Append(mesh.text.Replace("\n", "\\n")).Append('"');
        // The z angle is written only when it is not 0, with at most one decimal, such as "turned
        // 12.5".
        if (t.localRotation.eulerAngles.z != 0) text.Append(" turned ").Append(t.localRotation.eulerAngles.z.ToString("0.#", CultureInfo.InvariantCulture));
        var renderer = t.GetComponent<Renderer>();
        if (renderer != null && renderer.material.mainTexture != null) text.Append(" texture ").Append(Named(renderer.material.mainTexture));
        if (renderer is SpriteRenderer sprite && sprite.sprite != null) text.Append(" sprite ").Append(Named(sprite.sprite.texture));
        text.Append('\n');
        for (int i = 0; i < t.childCount; i++) Describe(t.GetChild(i), depth + 1, text);
    }

    // An image by its name, else (a picture loaded at run time) by its size.
    static string Named(Texture image) => image.name != "" ? image.name : image.width + "x" + image.height;
}
