// A plain stand-in for the Unity engine: what src/ and the start in example/ call, and no physics,
// rendering or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z);

public class Transform
{
    public Vector3 position;
    public Vector3 localPosition { get => position; set => position = value; }

    public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    // To the first yield at once, then a step a frame.
    public void StartCoroutine(IEnumerator routine)
    {
        routine.MoveNext();
        gameObject.routines.Add(routine);
    }
}

public class GameObject
{
    public static List<GameObject> all = new();
    public string name;
    public string tag = "Untagged";
    public Scene scene = SceneManager.loading;
    public Transform transform = new();
    internal List<IEnumerator> routines = new();
    List<Component> parts = new();
    bool started;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T part = new T { gameObject = this };
        parts.Add(part);
        return part;
    }

    public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => all.Find(o => o.name == name);
    public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(o => o.tag == tag).ToArray();

    // Calls the method on each script, as the engine calls its messages.
    public void SendMessage(string method, object value = null)
    {
        foreach(Component part in parts.ToList())
        {
            MethodInfo m = part.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A method that no script has is skipped silently here, while Unity's SendMessage logs
            // an error by default.
            if(m != null && all.Contains(this))
            {
                m.Invoke(part, m.GetParameters().Length > 0 ? new[] { value } : null);
            }
        }
    }

    // One frame; objects created during it start on the next.
    public static void Step()
    {
        List<GameObject> objects = all.ToList();
        List<GameObject> fresh = objects.FindAll(o => !o.started);
        // Unity calls Awake when a component is added; this stub calls it on the next Step, just
        // before Start.
        fresh.ForEach(o => o.SendMessage("Awake"));
        fresh.ForEach(o => { o.started = true; o.SendMessage("Start"); });
        // This stub runs one FixedUpdate per frame, while Unity runs zero or more per frame
        // depending on elapsed time.
        objects.ForEach(o => o.SendMessage("FixedUpdate"));
        objects.ForEach(o => o.SendMessage("Update"));
        foreach(GameObject o in objects)
        {
            o.routines.RemoveAll(routine => all.Contains(o) && !routine.MoveNext());
        }
        Input.keyDown = null;
    }
}

public class Rigidbody : Component
{
    public Vector3 velocity;
}

public class Collider : Component { }

public class Collision
{
    public GameObject gameObject;
}

public class AudioSource : Component
{
    public int plays;
    public void Play() => plays++;
}

public enum KeyCode { Escape }

public enum CursorLockMode { None, Locked }

public static class Input
{
    public static bool leftHeld;
    public static float mouseX;
    public static KeyCode? keyDown;
    public static bool GetMouseButton(int button) => button == 0 && leftHeld;
    public static float GetAxis(string axis) => axis == "Mouse X" ? mouseX : 0;
    public static bool GetKeyDown(KeyCode key) => keyDown == key;
}

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public static class Time
{
    /// <summary>
    /// This value is fixed here, while in Unity it is the measured length of the last frame.
    /// </summary>
    public const float deltaTime = 0.02f;
}

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs
{
    public static Dictionary<string, int> saved = new();
    public static int GetInt(string key, int defaultValue = 0) => saved.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => saved[key] = value;
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;
}
