/*
 * Turns typed command lines into calls on Host and prints a text view of the scene. Run splits a
 * line into a command word and the rest of the line, parses any numbers from that rest, and
 * dispatches. Show walks the active objects and lists what each visible component shows. A handler
 * on Host.SceneLoaded refills loadPositions after every scene load, so Show can report only the
 * objects that have moved since that load.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's commands: click, hover, leave, press, move, release, wait, show, quit.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Position of each Host object as it stood right after the latest scene load. Objects created
    /// after the load have no entry, so Show never prints an "at" for them.
    /// </summary>
    static readonly Dictionary<GameObject, Vector3> loadPositions = new Dictionary<GameObject, Vector3>();

    static Commands()
    {
        Host.SceneLoaded += () =>
        {
            loadPositions.Clear();
            // A full refill after Clear keeps objects from the previous scene from lingering as
            // keys.
            foreach (GameObject go in Host.Objects) loadPositions[go] = go.transform.position;
        };
    }

    /// <summary>Runs one command line; false when the player quits.</summary>
    public static bool Run(string line)
    {
        // A count of 2 keeps everything after the first word as one piece, so a name with spaces
        // stays whole. For example, "click Main Menu" gives "click" and "Main Menu". An empty or
        // all-blank line gives no words.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        // The trim drops any spaces left between the command word and its argument.
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click": Host.Click(arg); break;
            case "hover": Host.Hover(arg); break;
            case "leave": Host.Leave(arg); break;
            // "press 10 20" gives x 10 and y 20. A missing second number throws out of Run.
            case "press": Host.Press(Number(arg, 0), Number(arg, 1)); break;
            case "move": Host.Move(Number(arg, 0), Number(arg, 1)); break;
            case "release": Host.Release(); break;
            case "wait": Host.Step(Number(arg, 0)); break;
            case "show": Console.Write(Show()); break;
            // Quit answers false at once, without asking Host.
            case "quit": return false;
            default: Console.WriteLine("Unknown command: " + line); break;
        }
        // After any other command, an Application.Quit raised while it ran also ends the caller's
        // loop.
        return !Host.QuitRequested;
    }

    /// <summary>
    /// Parses the index-th space-separated word as a float. The invariant culture means "1.5" is
    /// read the same whatever the machine's locale. A bad word throws FormatException, and a
    /// missing one throws IndexOutOfRangeException.
    /// </summary>
    static float Number(string arg, int index)
    {
        return float.Parse(arg.Split(' ', StringSplitOptions.RemoveEmptyEntries)[index], CultureInfo.InvariantCulture);
    }

    /// <summary>The active scene and what a player sees of each active object, and the cursor.</summary>
    public static string Show()
    {
        // Builds one line per active object that shows anything, then a final cursor line.
        var sb = new StringBuilder("scene: " + Host.ActiveScene.name + "\n");
        foreach (GameObject go in Host.Objects.Where(o => o.activeInHierarchy))
        {
            var parts = new List<string>();
            // The else-if chain lets each component add at most one part. A button made by
            // Make.Button therefore prints "image; button", and its child prints its text.
            foreach (Component c in go.GetComponents<Component>())
            {
                // The fill appears only below 1, with two decimals, for example " fill 0.25".
                if (c is Text t) parts.Add("text \"" + t.text + "\"" + Tint(t.color));
                else if (c is Image i) parts.Add("image" + (i.sprite == null ? "" : " " + i.sprite.name) + Tint(i.color) + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""));
                else if (c is RawImage r) parts.Add("raw image " + (r.texture == null ? "none" : r.texture.name) + Tint(r.color) + (r.raycastTarget ? " blocking" : ""));
                else if (c is Button b) parts.Add(b.interactable ? "button" : "button (not interactable)");
                else if (c is Toggle tg) parts.Add("toggle " + (tg.isOn ? "on" : "off"));
                else if (c is Slider s) parts.Add("slider " + s.value.ToString("0.##", CultureInfo.InvariantCulture));
                else if (c is Animator a) parts.Add("animator " + StateName(a));
                else if (c is AudioSource au && au.playing != null) parts.Add("sound " + au.playing.name);
                else if (c is Renderer re && re.enabled && re.sharedMaterial != null) parts.Add("material " + re.sharedMaterial.name + Tint(re.sharedMaterial.color));
            }
            // Only objects whose current position differs from the one recorded at load get an
            // "at" part.
            if (loadPositions.TryGetValue(go, out Vector3 start) && start != go.transform.position) parts.Add("at " + go.transform.position);
            // Objects with no parts, such as plain containers, are left out of the listing.
            if (parts.Count > 0) sb.Append(Host.PathOf(go)).Append(": ").Append(string.Join("; ", parts)).Append('\n');
        }
        sb.Append("cursor: " + (Cursor.current == null ? "default" : Cursor.current.name) + "\n");
        return sb.ToString();
    }

    /// <summary>
    /// White counts as untinted and prints nothing. Any other colour is appended after a space.
    /// </summary>
    static string Tint(Color c) { return c == Color.white ? "" : " " + c; }

    static string StateName(Animator a)
    {
        // Speed appears only when it is not 1. The "0.##" format prints 0.5 as "0.5" and 2 as "2".
        return a.stateName + (a.speed != 1 ? " speed " + a.speed.ToString("0.##", CultureInfo.InvariantCulture) : "");
    }
}
