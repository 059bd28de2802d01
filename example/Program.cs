// The host's part: starts the game as Unity would on a phone (or in the editor with --editor),
// then reads commands, one a line, and runs frames only as they ask. See README.md.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int at = Array.IndexOf(args, "--scene");
        // Any argument equal to --editor makes the game see the Windows editor; otherwise it sees
        // an Android phone.
        var platform = args.Contains("--editor") ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android;
        // Art is looked up beside the executable, but the prefs file is relative to the current
        // directory, so runs started from different folders keep separate PlayerPrefs.
        Host.Reset(platform, Path.Combine(AppContext.BaseDirectory, "Resources"), Path.GetFullPath("tankbattle.prefs"));
        Scenes.Register();
        // The word after --scene counts only if there is one, so a trailing --scene loads the
        // menu; Host.Load also matches an index, so --scene 2 loads Level 2.
        Host.Load(at >= 0 && at + 1 < args.Length ? args[at + 1] : "menu level");
        Console.WriteLine("Playing " + Application.loadedLevelName + " on " + Application.platform + ". Commands: wait S, key K, hold K S, axis NAME V, click X Y, touch X Y S, press OBJECT [METHOD], pref KEY VALUE, load SCENE, show, log, quit");
        string line;
        // Besides end of input and the quit command, the loop also stops after any frame in which
        // the game called Application.Quit.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try
            {
                if (w[0] == "quit") break;
                Run(w);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                // An unknown command or key name, a missing word or a number that does not parse
                // echoes the line after a question mark and the loop goes on; other exceptions
                // still end the program.
                Console.WriteLine("? " + line);
            }
        }
        if (Host.quit) Console.WriteLine("Application.Quit");
        return 0;
    }

    static float F(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            // Frames are whole steps of 0.02 seconds: wait 1 runs 50 frames, and wait 0.01 rounds
            // to none.
            case "wait": Host.Run(F(w[1])); break;
            // The key counts as pressed for exactly one frame, since each frame clears keysDown at
            // its end.
            case "key": Host.KeyDown(Enum.Parse<KeyCode>(w[1])); Host.Frame(); break;
            case "hold":
                var key = Enum.Parse<KeyCode>(w[1]);
                Host.Hold(key, true);
                Host.Run(F(w[2]));
                Host.Hold(key, false);
                break;
            case "axis": Host.Axis(w[1], F(w[2])); break;
            case "click": Host.Click(F(w[1]), F(w[2])); Host.Frame(); break;
            // The wait is at least two steps, so the touch gets both its Began and its Ended
            // frame: touch 10 10 0 runs 2 frames, touch 10 10 0.5 runs 25.
            case "touch": Host.TouchAt(F(w[1]), F(w[2]), F(w[3])); Host.Run(Math.Max(F(w[3]), 2 * Host.Step)); break;
            case "press":
                var target = GameObject.Find(w[1]);
                if (target == null) { Console.WriteLine("no active object named " + w[1]); break; }
                target.SendMessage(w.Length > 2 ? w[2] : "OnClick");
                Host.Frame();
                break;
            case "pref":
                int i;
                // Only the third word is stored: as an int if it is a whole number, otherwise as a
                // string.
                if (int.TryParse(w[2], out i)) PlayerPrefs.SetInt(w[1], i); else PlayerPrefs.SetString(w[1], w[2]);
                break;
            // The load happens at once, outside any frame, with the rest of the words joined by
            // single spaces so that names such as Level 1 match.
            case "load": Host.Load(string.Join(" ", w.Skip(1))); break;
            case "show": Show(); break;
            case "log":
                foreach (var l in Host.Log) Console.WriteLine(l);
                Host.Log.Clear();
                break;
            default: throw new FormatException();
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\", time " + Time.time.ToString("0.00") + ", timeScale " + Time.timeScale + (Host.activityIndicator ? ", activity indicator on" : ""));
        Console.WriteLine("objects:");
        foreach (var g in Host.Objects.Where(g => g.activeInHierarchy))
            Console.WriteLine("  " + g.name + (g.tag == "Untagged" ? "" : " [" + g.tag + "]") + " " + g.transform.position + " turned " + g.transform.rotation.eulerAngles);
        Console.WriteLine("screen:");
        foreach (var d in Host.Screen) Console.WriteLine("  " + d);
        Console.WriteLine("sounds:");
        foreach (var s in Host.Sounds) Console.WriteLine("  " + s);
        // Sounds, like the log, are emptied once shown; the screen list is rebuilt by every frame
        // instead.
        Host.Sounds.Clear();
        Console.WriteLine("statics:");
        // Lists every public static field that is not a constant, in the types of
        // GameControllerScript's assembly sorted by type name.
        foreach (var t in typeof(GameControllerScript).Assembly.GetTypes().OrderBy(t => t.Name))
            foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral))
                Console.WriteLine("  " + t.Name + "." + f.Name + " = " + f.GetValue(null));
        Console.WriteLine("PlayerPrefs:");
        foreach (var kv in Host.Prefs) Console.WriteLine("  " + kv.Key + " = " + kv.Value);
    }
}
