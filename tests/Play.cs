// The tests' one helper: loads the example's scenes through the stand-in's host part, with the
// game's static fields as a fresh start of the game has them, and gives frames and input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>
    /// Values of every static field in the game assembly that is neither const nor readonly. They
    /// are read when Play's type initializer runs, before any Start has changed them.
    /// </summary>
    static readonly List<KeyValuePair<FieldInfo, object>> statics = typeof(GameControllerScript).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();

    public static void Start(string scene, bool editor = false)
    {
        // The values are restored before the host resets and loads, so scripts in the new scene
        // see the values a fresh start of the game has.
        foreach (var s in statics) s.Key.SetValue(null, s.Value);
        // Without editor, the platform is Android. Resources are read from a folder next to the
        // test binaries.
        Host.Reset(editor ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android, Path.Combine(AppContext.BaseDirectory, "Resources"), null);
        Scenes.Register();
        Host.Load(scene);
        // One frame runs after loading, so facts can assert right after Start.
        Host.Frame();
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    /// <summary>
    /// The frame after the message lets work deferred to Update show up before the next assertion.
    /// </summary>
    public static void Press(string name, string method = "OnClick") { Find(name).SendMessage(method); Host.Frame(); }
    public static void Key(KeyCode key) { Host.KeyDown(key); Host.Frame(); }
    public static bool Logged(string text) { return Host.Log.Any(l => l.Contains(text)); }
    public static IEnumerable<Host.Drawn> Drawn(string content) { return Host.Screen.Where(d => d.content == content); }
    public static GameObject Clone(string name) { return Host.Objects.FirstOrDefault(g => g.name == name); }

    // Sends a shell from a point toward a target, named as its prefab, as TurretPosition1 fires it.
    public static GameObject Shoot(Component prefab, Vector3 from, Vector3 to)
    {
        // The shell is rotated to face the target and moves at 60 units a second along the line.
        // Its name is set back to the prefab's, because Instantiate renames the copy.
        var shell = ((Component)UnityEngine.Object.Instantiate(prefab, from, Quaternion.LookRotation(to - from))).gameObject;
        shell.name = prefab.name;
        shell.rigidbody.velocity = (to - from).normalized * 60;
        return shell;
    }
    /// <summary>
    /// The shell aims at the target's current position from that point plus offset. An offset 18
    /// units long takes 18 / 60 = 0.3 s, the default wait.
    /// </summary>
    public static void Shoot(Component prefab, string target, Vector3 offset, float seconds = 0.3f)
    {
        Vector3 at = Find(target).transform.position;
        Shoot(prefab, at + offset, at);
        Host.Run(seconds);
    }
    public static void HoldFriendsFire() { Get<EnemyScript>("friend1").enabled = Get<EnemyScript>("friend2").enabled = false; }
    public static Transform PlayerShell { get { return Get<TurretPosition1>("Main_Turre").bullet; } }
    public static Transform EnemyShell { get { return Get<EnemyScript1>("Enemy3 a").bullet; } }
}
