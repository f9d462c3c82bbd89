// Stands in for Unity: what the game calls, and a frame loop. No renderer, physics or input.
global using Vector3 = System.Numerics.Vector3;
using System.Reflection;

namespace UnityEngine;

public struct Quaternion
{
    public static Quaternion identity;
}

public class Transform
{
    public Vector3 position;
}

public record Collision(GameObject gameObject);

public static class Time
{
    public static float deltaTime, time;
}

public class GameObject
{
    public string name, tag;
    public Transform transform = new();
    public List<MonoBehaviour> components = new();

    /// <summary>
    /// Name and tag stay null here, where Unity gives a new object the name "New Game Object" and
    /// the tag "Untagged".
    /// </summary>
    public GameObject() => Engine.Objects.Add(this);

    public T AddComponent<T>() where T : MonoBehaviour, new() => (T)Add(new T());

    internal MonoBehaviour Add(MonoBehaviour c)
    {
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    /// <summary>
    /// When no component has the method nothing happens here, while Unity's SendMessage by default
    /// reports an error for a missing receiver.
    /// </summary>
    public void SendMessage(string method, object value) => components.ForEach(c => Engine.Call(c, method, value));
}

public class MonoBehaviour
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The rotation is ignored, and the clone's Awake waits for the next Engine.Step, whereas
        // Unity applies the rotation and calls Awake inside Instantiate.
        var clone = new GameObject { name = original.name + "(Clone)", tag = original.tag, transform = { position = position } };
        original.components.ForEach(c => clone.Add((MonoBehaviour)c.MemberwiseClone()));
        return clone;
    }

    public static void Destroy(GameObject obj, float t) => Engine.Pending.Add((Time.time + t, 0, () => Engine.Objects.Remove(obj)));

    public static void print(object message) => Console.WriteLine(message);

    public void InvokeRepeating(string method, float time, float repeatRate) =>
        Engine.Pending.Add((Time.time + time, repeatRate, () => Engine.Call(this, method)));
}

public static class Application
{
    public static string loadedLevelName;

    public static void LoadLevel(string name)
    {
        Engine.Objects.Clear();
        Engine.Pending.Clear();
        loadedLevelName = name;
    }
}

// Saved to PlayerPrefs.txt, read back at the next start.
public static class PlayerPrefs
{
    static Dictionary<string, int> prefs = File.Exists("PlayerPrefs.txt")
        ? File.ReadAllLines("PlayerPrefs.txt").Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

    public static int GetInt(string key) => prefs.GetValueOrDefault(key);

    public static void SetInt(string key, int value) => prefs[key] = value;

    public static void Save() => File.WriteAllLines("PlayerPrefs.txt", prefs.Select(p => p.Key + "=" + p.Value));
}

public static class Engine
{
    public static List<GameObject> Objects = new();
    static HashSet<MonoBehaviour> started = new();
    internal static List<(float due, float rate, Action act)> Pending = new();

    // Awake and Start for what is new, Update for all, then what fell due.
    public static void Step(float deltaTime)
    {
        var fresh = Objects.SelectMany(o => o.components).Where(started.Add).ToList();
        fresh.ForEach(c => Call(c, "Awake"));
        fresh.ForEach(c => Call(c, "Start"));
        Time.deltaTime = deltaTime;
        Objects.ForEach(o => o.components.ForEach(c => Call(c, "Update")));
        Time.time += deltaTime;
        foreach (var p in Pending.Where(p => p.due <= Time.time).ToList())
        {
            Pending.Remove(p);
            if (p.rate > 0)
                Pending.Add((p.due + p.rate, p.rate, p.act));
            p.act();
        }
    }

    // By name, private ones too.
    internal static void Call(MonoBehaviour c, string method, params object[] args) =>
        c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
}
