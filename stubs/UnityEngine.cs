// A plain stand-in for the Unity engine, the scripts' host, which can't be had here: only the members
// that the scripts, the example and the tests call, and a frame loop (Engine). No physics or rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public void Set(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion
{
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class Time
{
    public static float fixedDeltaTime = 0.02f;
    public static float timeScale = 1f;
    /// <summary>
    /// Here deltaTime is fixed at one physics step times timeScale, whereas in Unity it is the
    /// measured frame time, scaled.
    /// </summary>
    public static float deltaTime => fixedDeltaTime * timeScale;
    public static float time { get; internal set; }
}

public static class Input
{
    static readonly HashSet<string> held = new(), pressed = new();
    static readonly Dictionary<string, float> axes = new();
    public static bool GetKey(string name) => held.Contains(name);
    public static bool GetKeyDown(string name) => pressed.Contains(name);
    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
    public static void Press(string name) { if (held.Add(name)) pressed.Add(name); }
    public static void Release(string name) => held.Remove(name);
    public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    internal static void EndFrame() => pressed.Clear();
    internal static void Reset() { held.Clear(); pressed.Clear(); axes.Clear(); }
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        // These copies are shallow: their fields still point at the original's objects, while
        // Unity repoints internal references to the copy.
        foreach (var component in original.components.Where(c => !(c is Transform)))
            copy.Attach((Component)component.MemberwiseClone());
        return copy;
    }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> scene = new();
    internal readonly List<Component> components = new();
    public string name;
    /// <summary>
    /// Any string is accepted here, whereas Unity throws when setting a tag that is not defined.
    /// </summary>
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }
    /// <summary>
    /// This only sets the flag, with none of the OnEnable or OnDisable calls that Unity makes.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
    internal Component Attach(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        component.Call("Awake");
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// A missing receiver is ignored here, and non-MonoBehaviour components are called too. Unity
    /// logs an error when there is no receiver.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        foreach (var component in components.ToList()) component.Call(methodName, value);
    }
    public static GameObject[] FindGameObjectsWithTag(string tag) =>
        scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal void Call(string methodName, params object[] args)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    /// <summary>
    /// This is a plain field with no link to rotation, whereas Unity derives forward from the
    /// rotation.
    /// </summary>
    public Vector3 forward = Vector3.forward;
    public Vector3 up = Vector3.up;
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.Schedule(time, 0f, () => Call(methodName));
    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.Schedule(time, repeatRate, () => Call(methodName));
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Rigidbody : Component
{
    public float mass = 1f;
    /// <summary>
    /// Velocity never moves the position here and there is no gravity, unlike a Unity Rigidbody.
    /// </summary>
    public Vector3 velocity;
    public void AddForce(Vector3 force) => velocity = velocity + force * (Time.fixedDeltaTime / mass);
    public void MovePosition(Vector3 position) => transform.position = position;
}

public class Collider : Component
{
}

public class Collision
{
    public GameObject gameObject { get; }
    public Collision(GameObject gameObject) { this.gameObject = gameObject; }
}

public class Animator : Component
{
    public string state;
    readonly Dictionary<string, float> floats = new();
    readonly Dictionary<string, bool> bools = new();
    public void Play(string stateName) => state = stateName;
    public void SetFloat(string name, float value) => floats[name] = value;
    public void SetBool(string name, bool value) => bools[name] = value;
    public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0f;
    public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
}

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
}

public class ParticleSystem : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

// The host's frame loop: Start once, FixedUpdate, Update, then the timers due in game time. With
// framesPerStep above 1 the host draws that many frames to each physics step, taken in the last one.
public static class Engine
{
    class Timer { public float due, repeat; public Action call; }
    static readonly List<Timer> timers = new();
    static readonly HashSet<MonoBehaviour> started = new();

    internal static void Schedule(float delay, float repeat, Action call) =>
        timers.Add(new Timer { due = Time.time + delay, repeat = repeat, call = call });
    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Schedule((routine.Current as WaitForSeconds)?.seconds ?? 0f, 0f, () => Resume(routine));
        }
    }

    public static void Run(float seconds, int framesPerStep = 1)
    {
        for (int frame = 0; frame < Math.Round(seconds / Time.fixedDeltaTime) * framesPerStep; frame++)
        {
            Time.time += Time.deltaTime / framesPerStep;
            var behaviours = GameObject.scene.Where(g => g.activeSelf)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours) if (started.Add(behaviour)) behaviour.Call("Start");
            if ((frame + 1) % framesPerStep == 0) foreach (var behaviour in behaviours) behaviour.Call("FixedUpdate");
            foreach (var behaviour in behaviours) behaviour.Call("Update");
            Input.EndFrame();
            foreach (var timer in timers.Where(t => t.due <= Time.time).ToList())
            {
                if (timer.repeat > 0f) timer.due += timer.repeat; else timers.Remove(timer);
                timer.call();
            }
        }
    }

    public static void Reset()
    {
        GameObject.scene.Clear();
        timers.Clear();
        started.Clear();
        Input.Reset();
        Time.time = 0f;
        Time.timeScale = 1f;
    }
}
