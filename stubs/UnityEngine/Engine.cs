// A stand-in for the Unity engine, not the engine: the frame loop that the host calls, and the plain parts the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> scene = new(), doomed = new();
    static List<(MonoBehaviour owner, IEnumerator routine, float wake)> coroutines = new();
    static HashSet<MonoBehaviour> started = new();
    static HashSet<(Collider, Collider)> touching = new();

    // A new scene: the objects of the one before leave.
    public static void Clear()
    {
        scene.Clear();
        coroutines.Clear();
        touching.Clear();
    }

    // One frame of 0.02 s with one physics step.
    public static void Frame()
    {
        // Each frame has exactly one FixedUpdate and one physics step; Unity runs as many fixed
        // steps as fit its fixed timestep, possibly none or several.
        Time.time += Time.deltaTime;
        foreach (MonoBehaviour m in Scripts())
            if (Live(m) && started.Add(m))
                Call(m, "Start");
        foreach (MonoBehaviour m in Scripts())
            Call(m, "FixedUpdate");
        // Velocity alone moves a body, with no gravity or collision response, unlike Unity's
        // Rigidbody, whose gravity is on by default.
        foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            body.transform.position += body.velocity * Time.deltaTime;
        Collider[] all = Object.FindObjectsOfType<Collider>();
        HashSet<(Collider, Collider)> now = new();
        for (int i = 0; i < all.Length; i++)
            for (int j = i + 1; j < all.Length; j++)
                if ((all[i].isTrigger || all[j].isTrigger) && Vector3.Distance(all[i].transform.position, all[j].transform.position) <= all[i].radius + all[j].radius)
                    now.Add((all[i], all[j]));
        foreach (var (a, b) in now.Except(touching))
            Touch(a, b, "OnTriggerEnter");
        foreach (var (a, b) in touching.Except(now).Where(p => p.Item1 != null && p.Item2 != null && p.Item1.gameObject.Active && p.Item2.gameObject.Active))
            Touch(a, b, "OnTriggerExit");
        touching = now;
        foreach (MonoBehaviour m in Scripts())
            Call(m, "Update");
        foreach (var c in coroutines.ToArray())
            if (c.owner == null || Time.time >= c.wake)
            {
                coroutines.Remove(c);
                if (c.owner != null)
                    Resume(c.owner, c.routine);
            }
        doomed.ForEach(Remove);
        doomed.Clear();
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        // Only WaitForSeconds delays a routine here; any other yielded value, Unity's other yield
        // instructions included, resumes it the next frame.
        if (routine.MoveNext())
            coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    static void Touch(Collider a, Collider b, string message)
    {
        foreach (var (to, other) in new[] { (a, b), (b, a) })
            foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
                Call(m, message, other);
    }

    static MonoBehaviour[] Scripts() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
    static bool Live(MonoBehaviour m) => m.enabled && m.gameObject.Active;

    // Messages are found by name and go only to enabled scripts of active objects.
    static void Call(MonoBehaviour m, string message, params object[] args)
    {
        if (Live(m))
            Object.Method(m, message)?.Invoke(m, args.Length == 0 ? null : args);
    }

    static void Remove(GameObject g)
    {
        scene.Remove(g);
        g.destroyed = true;
        g.components.ForEach(c => c.destroyed = true);
        g.transform.children.ForEach(t => Remove(t.gameObject));
    }
}

public static class Time
{
    /// <summary>
    /// A plain field here, so the tests can change it; in Unity, Time.deltaTime is read-only.
    /// </summary>
    public static float deltaTime = 0.02f;
    internal static float time;
}

public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Return }

public static class Input
{
    static KeyCode[] held = { }, before = { };
    public static string inputString = "";
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
    public static bool anyKeyDown => inputString != "" || held.Any(GetKeyDown);

    // The host's part: the keys held and the characters typed in the coming frame.
    public static void Set(string typed, params KeyCode[] keys)
    {
        before = held;
        held = keys;
        inputString = typed;
    }
}

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class SerializeField : Attribute { }
public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

public class Rigidbody : Component
{
    public Vector3 velocity;
}

// A sphere about its object's position.
public class Collider : Component
{
    public float radius;
    public bool isTrigger;
}

public class Camera : Component { }

public class Animator : Component
{
    Dictionary<string, float> floats = new();
    public void SetFloat(string name, float value) => floats[name] = value;
    public float GetFloat(string name) => floats.GetValueOrDefault(name);
}

public class TextMesh : Component
{
    public string text;
}
