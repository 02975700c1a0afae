// A plain stand-in for the parts of Unity that the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 down = new(0, -1);
    public static Vector2 operator *(Vector2 v, float d) => new(v.x * d, v.y * d);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static int FloorToInt(float f) => (int)Math.Floor(f);
}

public static class Random
{
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
}

public static class Time
{
    public static float deltaTime, timeScale = 1;
}

public static class Screen
{
    public static int width = 800, height = 600;
}

public static class Input
{
    public static Vector2 mousePosition;
}

public static class PlayerPrefs
{
    static Dictionary<string, int> values = new();
    /// <summary>
    /// Values live only in memory for the run, unlike Unity's PlayerPrefs, which are saved between
    /// runs.
    /// </summary>
    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => values[key] = value;
}

public class Object
{
    /// <summary>
    /// Removes the object at once, while Unity destroys it after the current frame.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);
    public static T FindObjectOfType<T>() => Engine.Live<T>().FirstOrDefault();

    public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
    {
        // Copies components shallowly, so a field that pointed to a component of the original
        // still points there, whereas Unity redirects such references to the clone's own
        // components.
        GameObject clone = new(original.tag);
        clone.transform.position = position;
        foreach (Component component in original.components)
            clone.Add((Component)component.MemberwiseClone());
        return clone;
    }
}

public class GameObject : Object
{
    public string tag;
    public Transform transform = new();
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject(string tag = null, bool live = true)
    {
        this.tag = tag;
        if (live)
            Engine.objects.Add(this);
    }

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    /// <summary>
    /// Only sets the flag, so an inactive object still runs and collides here, unlike in Unity.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
}

public class Transform
{
    public Vector2 position;
    public void Translate(Vector2 translation) => position += translation;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component
{
    bool started;
    List<(string method, Action tick)> timers = new();
    public void InvokeRepeating(string methodName, float time, float repeatRate) => timers.Add((methodName, () => { for (time -= Time.deltaTime; time <= 0; time += repeatRate) Send(methodName); }));
    public void CancelInvoke(string methodName) => timers.RemoveAll(timer => timer.method == methodName);
    /// <summary>
    /// Finds only non-public methods, so a public Start or Update is never called, while Unity
    /// calls them either way.
    /// </summary>
    internal void Send(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);

    internal void Frame()
    {
        if (!started)
            Send("Start");
        started = true;
        Send("Update");
        timers.ForEach(timer => timer.tick());
    }
}

public class Camera : Component
{
    public float orthographicSize = 5;
    public static Camera main => FindObjectOfType<Camera>();
    public Vector2 ScreenToWorldPoint(Vector2 position) => (position + new Vector2(-Screen.width / 2f, -Screen.height / 2f)) * (orthographicSize * 2 / Screen.height);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    /// <summary>
    /// Does nothing, where Unity spins the body.
    /// </summary>
    public void AddTorque(float torque)
    {
    }
}

public class Collider2D : Component
{
    public Vector2 size;
    public bool isTrigger;
}

public class Collision2D
{
    public Collider2D collider;
    public ContactPoint2D[] contacts;
    public Transform transform => collider.transform;
}

public struct ContactPoint2D
{
    public Vector2 point;
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public static class Engine
{
    public static List<GameObject> objects = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    internal static List<T> Live<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

    /// <summary>
    /// Scripts run before physics, and gravity changes velocity before velocity moves the body;
    /// with timeScale 0, scripts still run but deltaTime is 0, so nothing falls or moves.
    /// </summary>
    public static void Step(float frameTime)
    {
        Time.deltaTime = frameTime * Time.timeScale;
        Live<MonoBehaviour>().ForEach(script => script.Frame());
        foreach (Rigidbody2D body in Live<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * Time.deltaTime;
            body.transform.position += body.velocity * Time.deltaTime;
        }
        HashSet<(Collider2D, Collider2D)> now = new();
        List<Collider2D> colliders = Live<Collider2D>();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                float[] x = Overlap(a.transform.position.x, a.size.x, b.transform.position.x, b.size.x);
                float[] y = Overlap(a.transform.position.y, a.size.y, b.transform.position.y, b.size.y);
                // Touching edges count as overlap, and a pair reports only on the first step it
                // overlaps, because touching holds the pairs from the step before; a resting
                // contact therefore fires once.
                if (x[0] > x[1] || y[0] > y[1] || !now.Add((a, b)) || touching.Contains((a, b)))
                    continue;
                Vector2 point = new((x[0] + x[1]) / 2, (y[0] + y[1]) / 2);
                Touch(a, b, point);
                Touch(b, a, point);
            }
        touching = now;
    }

    /// <summary>
    /// Gives the shared interval of two centred spans: centre 0 width 2 with centre 0.8 width 0.5
    /// gives [0.55, 1], and an empty overlap has its start above its end.
    /// </summary>
    static float[] Overlap(float p, float a, float q, float b) => new[] { Math.Max(p - a / 2, q - b / 2), Math.Min(p + a / 2, q + b / 2) };

    static void Touch(Collider2D self, Collider2D other, Vector2 point)
    {
        foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>())
            if (self.isTrigger || other.isTrigger)
                script.Send("OnTriggerEnter2D", other);
            else
                script.Send("OnCollisionEnter2D", new Collision2D { collider = other, contacts = new[] { new ContactPoint2D { point = point } } });
    }
}

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    public static Action build;
    static Scene active;
    public static Scene GetActiveScene() => active;

    public static void LoadScene(int sceneBuildIndex)
    {
        Engine.objects.Clear();
        active.buildIndex = sceneBuildIndex;
        build();
    }
}

public class Text : Component
{
    public string text;
}

public class TextMeshProUGUI : Text
{
}
