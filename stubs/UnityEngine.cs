// Stand-in for the Unity engine: the members that src/ and the host call, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// This is only a null check, unlike Unity, where a destroyed object also tests false.
    /// </summary>
    public static implicit operator bool(Object o) => o != null;
}

public class Component : Object
{
    public GameObject gameObject;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            Engine.routines.Add(routine);
    }
}

public class GameObject : Object
{
    public static List<GameObject> all = new();
    List<Component> components = new();
    public string name, tag;
    public bool activeInHierarchy = true, started;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
    }

    public static GameObject Find(string name) => all.Find(o => o.activeInHierarchy && o.name == name);
    public void SetActive(bool value) => activeInHierarchy = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    /// <summary>
    /// Calls only non-public methods and ignores components without one, unlike Unity, which also
    /// calls public methods and by default logs an error when no receiver exists.
    /// </summary>
    public void SendMessage(string name, params object[] args)
    {
        foreach (var c in components)
            c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);
    }
}

public static class Engine
{
    public static List<IEnumerator> routines = new();

    // Plays frames of 0.02 real seconds.
    public static void Run(float seconds)
    {
        for (int n = (int)(seconds * 50 + 0.5f); n > 0; n--)
        {
            var scene = SceneManager.next;
            if (scene != null)
            {
                SceneManager.next = null;
                GameObject.all.Clear();
                routines.Clear();
                Application.loadedLevel = Array.IndexOf(Application.levels, scene);
                SceneManager.build(scene);
            }
            Time.deltaTime = 0.02f * Time.timeScale;
            foreach (var o in GameObject.all.Where(o => o.activeInHierarchy).ToArray())
            {
                // Awake and Start come together in an object's first frame and FixedUpdate runs
                // once per frame, unlike Unity, which calls Awake at creation and FixedUpdate on a
                // fixed timestep.
                foreach (var message in new[] { "Awake", "Start", "FixedUpdate", "Update" }.Skip(o.started ? 2 : 0))
                    o.SendMessage(message);
                o.started = true;
            }
            foreach (var r in routines.ToArray())
            {
                var wait = (WaitForSeconds)r.Current;
                if ((wait.left -= wait is WaitForSecondsRealtime ? 0.02f : Time.deltaTime) <= 0 && !r.MoveNext())
                    routines.Remove(r);
            }
        }
    }
}

public class WaitForSeconds
{
    public float left;
    public WaitForSeconds(float seconds) => left = seconds;
}

public class WaitForSecondsRealtime : WaitForSeconds
{
    public WaitForSecondsRealtime(float seconds) : base(seconds) { }
}

public static class Time
{
    public static float timeScale = 1, deltaTime;
}

public static class AudioListener
{
    public static float volume = 1;
}

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new();
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    // The build settings' scenes, in order; the host sets them.
    public static string[] levels;
    public static int loadedLevel;
    public static void LoadLevel(int index) => SceneManager.LoadScene(levels[index]);
    public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
}

public static class Screen
{
    public static int sleepTimeout;
}

public static class SleepTimeout
{
    public const int NeverSleep = -1;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public struct Vector3
{
    public float x, y, z;
    public static Vector3 up => new() { y = 1 };
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator *(Vector3 a, float d) => new() { x = a.x * d, y = a.y * d, z = a.z * d };
    public static Vector3 operator +(Vector3 a, Vector3 b) => new() { x = a.x + b.x, y = a.y + b.y, z = a.z + b.z };
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
}

public class Collider : Component
{
}

public class AudioSource : Component
{
    public bool enabled = true;
}
