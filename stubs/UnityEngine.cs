// Stand-in for the Unity engine: the members the scripts call, and Engine for the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GooglePlayGames;

namespace UnityEngine;

public struct Vector3 { public float x, y, z; }

public struct Quaternion { public static Quaternion identity; }

public class Transform { public Vector3 position; }

public static class Engine {
    public static List<GameObject> Scene = new ();
    static List<(float at, Action run)> due = new ();
    static float now;

    public static void At (float seconds, Action run) => due.Add ((now + seconds, run));

    // Moves the clock on, running what falls due in time order; ties in the order added.
    public static void Advance (float seconds) {
        float end = now + seconds;
        while (due.Where (d => d.at <= end).OrderBy (d => d.at).FirstOrDefault () is { run: not null } next) {
            due.Remove (next);
            now = next.at;
            next.run ();
        }
        now = end;
    }

    // Delivers a message by name to a component whose object is in the scene.
    public static void Call (Component c, string name, params object[] args) {
        if (Scene.Contains (c.gameObject)) {
            c.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, args);
        }
    }
}

public class Object {
    public static void Destroy (GameObject obj, float t) => Engine.At (t, () => Engine.Scene.Remove (obj));

    /// <summary>
    /// The rotation argument is ignored here, unlike Unity, which applies it to the copy.
    /// </summary>
    public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
        var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        original.components.ForEach (c => copy.Attach ((Component)c.MemberwiseClone ()));
        return copy;
    }
}

public class GameObject {
    public string name, tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform = new ();
    internal List<Component> components = new ();

    public GameObject (string name) { this.name = name; Engine.Scene.Add (this); }

    /// <summary>
    /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable.
    /// </summary>
    public void SetActive (bool value) => activeSelf = value;
    public bool CompareTag (string tag) => this.tag == tag;
    public T AddComponent<T> () where T : Component, new () => (T)Attach (new T ());

    // Awake at once, Start on the next frame.
    internal Component Attach (Component c) {
        c.gameObject = this;
        components.Add (c);
        Engine.Call (c, "Awake");
        Engine.At (0, () => Engine.Call (c, "Start"));
        return c;
    }

    /// <summary>
    /// A name that no component handles is skipped silently, unlike Unity, which by default logs an
    /// error.
    /// </summary>
    public void SendMessage (string methodName, object value) => components.ToList ().ForEach (c => Engine.Call (c, methodName, value));
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag (string tag) => gameObject.CompareTag (tag);
}

public class MonoBehaviour : Component {
    public void Invoke (string methodName, float time) => Engine.At (time, () => Engine.Call (this, methodName));
}

public class Collider : Component { }

public class Collision { public GameObject gameObject; }

public static class Debug {
    public static void Log (object message) => Console.WriteLine (message);
    public static void LogError (object message) => Log (message);
}

public static class Social {
    public static PlayGamesPlatform Active;
    public static PlayGamesLocalUser localUser => Active.localUser;
    public static void ShowAchievementsUI () => Active.ShowAchievementsUI ();
    public static void ShowLeaderboardUI () => Active.ShowLeaderboardUI ();
    public static void ReportProgress (string id, double progress, Action<bool> callback) => Active.ReportProgress (id, progress, callback);
    public static void ReportScore (long score, string board, Action<bool> callback) => Active.ReportScore (score, board, callback);
}
