// Stand-in for the Unity engine, which can't be had here: only the engine API that the game's
// scripts call, on plain data, plus the frame loop and scene loading that the engine runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    // The build settings' scenes, by build index; the host fills it.
    public static List<(string name, Action build)> scenes = new();
    public static List<GameObject> objects = new();
    internal static int active, pending = -1;
    static float time;
    static List<(IEnumerator routine, float at)> routines = new();
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

    // Runs the given seconds of frames at 60 a second.
    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
        {
            Frame(1 / 60f);
        }
    }

    static void Frame(float dt)
    {
        if (pending >= 0)
        {
            objects.Clear();
            routines.Clear();
            active = pending;
            pending = -1;
            scenes[active].build();
            Send("Awake");
        }
        Time.deltaTime = dt;
        time += dt;
        foreach (var b in All<MonoBehaviour>().Where(b => !b.started))
        {
            b.started = true;
            b.Send("Start");
        }
        foreach (var body in All<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * body.gravityScale * dt;
            body.transform.position.x += body.velocity.x * dt;
            body.transform.position.y += body.velocity.y * dt;
        }
        var boxes = All<BoxCollider2D>();
        var now = boxes.SelectMany(a => boxes.Where(b => a != b && Overlap(a, b)).Select(b => (a, b))).ToHashSet();
        // Any two overlapping boxes get OnTriggerEnter2D, with no Rigidbody2D or isTrigger needed
        // as in Unity, and no exit or stay messages are ever sent.
        foreach (var (a, b) in now.Except(touching))
        {
            a.gameObject.SendMessage("OnTriggerEnter2D", b);
        }
        touching = now;
        Send("Update");
        foreach (var r in routines.ToArray().Where(r => r.at <= time))
        {
            routines.Remove(r);
            Run(r.routine);
        }
    }

    static bool Overlap(BoxCollider2D a, BoxCollider2D b) =>
        Math.Abs(a.transform.position.x - b.transform.position.x) * 2 < a.size.x + b.size.x &&
        Math.Abs(a.transform.position.y - b.transform.position.y) * 2 < a.size.y + b.size.y;

    // A snapshot, skipping objects deactivated since it was taken.
    public static IEnumerable<GameObject> Active() => objects.ToArray().Where(o => o.activeSelf);

    internal static T[] All<T>() => Active().SelectMany(o => o.components.OfType<T>()).ToArray();

    static void Send(string message)
    {
        foreach (var o in Active())
        {
            o.SendMessage(message);
        }
    }

    internal static void Run(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The clone is always active, whereas Unity copies the original's active state, and the
        // rotation argument is ignored.
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        foreach (var c in original.components)
        {
            var k = (Component)c.MemberwiseClone();
            k.gameObject = copy;
            copy.components.Add(k);
        }
        copy.SendMessage("Awake");
        return copy;
    }
}

public class GameObject
{
    public string name, tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform = new();
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Only flips the flag: unlike Unity, no OnDisable or OnEnable is sent and the object's
    /// coroutines keep running.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    // As the engine's messages: private and inherited methods too, the most derived first.
    public void SendMessage(string method, params object[] args)
    {
        foreach (var b in components.OfType<MonoBehaviour>().ToArray())
        {
            b.Send(method, args);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    /// <summary>
    /// Unlike Unity, a routine started from Update that yields null or a zero wait resumes in that
    /// same frame, and no Coroutine is returned.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);

    internal void Send(string method, params object[] args)
    {
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            if (t.GetMethod(method, flags) is MethodInfo m)
            {
                m.Invoke(this, args);
                return;
            }
        }
    }
}

public class Transform
{
    public Vector3 position, localScale = new(1, 1, 1);
    public void Translate(Vector3 v) => position = new(position.x + v.x, position.y + v.y, position.z + v.z);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Vector2
{
    public float x, y;
    public static Vector2 one = new(1, 1), left = new(-1, 0), right = new(1, 0);
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 operator -(Vector2 v) => new(-v.x, -v.y);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Quaternion { public static Quaternion identity; }

public struct Bounds { public Vector3 size; }

public class Sprite { public Bounds bounds; }

public class SpriteRenderer : Component { public Sprite sprite; }

public class Camera : Component
{
    public float orthographicSize;

    /// <summary>
    /// Takes the first active Camera, where Unity picks the one tagged MainCamera.
    /// </summary>
    public static Camera main => Engine.All<Camera>().FirstOrDefault();

    public Vector3 ScreenToWorldPoint(Vector3 p) => new(
        transform.position.x + (p.x / Screen.width * 2 - 1) * orthographicSize * Screen.width / Screen.height,
        transform.position.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
}

public static class Screen { public static int width = 1920, height = 1080; }

public class Collider2D : Component { }

public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;
}

// Keeps the state it was told to play; nothing is animated.
public class Animator : Component
{
    public string state;
    public void Play(string state) => this.state = state;
    public void SetBool(string name, bool value) { }
}

public enum TouchPhase { Stationary }

public struct Touch { public TouchPhase phase; public Vector2 position; }

public static class Input
{
    public static Touch[] touches = new Touch[0];
    public static Dictionary<string, float> axes = new();
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int index) => touches[index];
    /// <summary>
    /// Returns the stored value unsmoothed, and 0 for an unknown axis, where Unity ramps keyboard
    /// axes and throws for an undefined one.
    /// </summary>
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
}

public static class Time { public static float deltaTime; }

public static class AudioListener { public static bool pause; }

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// The engine measures this one in real time; here both waits run in game time.
public class WaitForSecondsRealtime : WaitForSeconds
{
    public WaitForSecondsRealtime(float seconds) : base(seconds) { }
}

public class SerializeField : Attribute { }

public static class Application
{
    public static void LoadLevel(int index) => Engine.pending = index;
}
