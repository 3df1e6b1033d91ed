// Stand-in for the Unity engine: only what the game's scripts call, and a plain player loop that a host runs frame by frame.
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
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public static class Mathf
{
    public static float Sin(float f) => MathF.Sin(f);
}

public class Transform
{
    public Vector3 position, eulerAngles, localScale = Vector3.one;
}

public class GameObject
{
    public Transform transform = new();
    public List<MonoBehaviour> behaviours = new();
    public Collider collider;
    public bool activeInHierarchy = true;

    public GameObject() => PlayerLoop.objects.Add(this);

    /// <summary>
    /// Only sets the flag: PlayerLoop still sends messages to this object's scripts and runs their
    /// coroutines, whereas Unity stops both for an inactive object.
    /// </summary>
    public void SetActive(bool value) => activeInHierarchy = value;

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        var behaviour = new T { transform = transform };
        behaviours.Add(behaviour);
        return behaviour;
    }
}

public class Collider
{
    public string tag;
    public Vector3 extents;
    public bool CompareTag(string value) => tag == value;
}

public class MonoBehaviour
{
    public Transform transform;
    internal bool started;
    internal List<Coroutine> coroutines = new();

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var coroutine = new Coroutine { routine = routine };
        if (coroutine.MoveNext()) coroutines.Add(coroutine);
        return coroutine;
    }
}

public class Coroutine
{
    internal IEnumerator routine;
    internal int frame;
    internal float resumeAt;

    internal bool MoveNext()
    {
        if (!routine.MoveNext()) return false;
        frame = Time.frameCount;
        resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        return true;
    }
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    public static float deltaTime, time;
    internal static int frameCount;
}

public enum KeyCode { Return, Escape }

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> keysDown = new();
    /// <summary>
    /// Returns the stored value clamped to -1..1 at once, and 0 for an unknown name; Unity smooths
    /// keyboard axes over time and throws for an axis not set up.
    /// </summary>
    public static float GetAxis(string axisName) => Math.Clamp(axes.GetValueOrDefault(axisName), -1, 1);
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Application
{
    public static bool hasQuit;
    public static void Quit() => hasQuit = true;
}

// runs one frame over the objects loaded, in Unity's order
public static class PlayerLoop
{
    public static List<GameObject> objects = new();
    static HashSet<(GameObject, GameObject)> touching = new();
    static float fixedTime;

    public static void Frame(float deltaTime)
    {
        Time.frameCount++;
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var behaviours = objects.SelectMany(o => o.behaviours).ToList();
        behaviours.Where(b => !b.started).ToList().ForEach(b => { b.started = true; Send(b, "Start"); });
        var boxes = objects.Where(o => o.collider != null).ToList();
        for (; fixedTime + 0.02f <= Time.time; fixedTime += 0.02f)
        {
            behaviours.ForEach(b => Send(b, "FixedUpdate"));
            foreach (var a in boxes)
                foreach (var b in boxes.Where(b => b != a))
                    if (!Overlap(a, b)) touching.Remove((a, b));
                    else if (touching.Add((a, b))) a.behaviours.ForEach(m => Send(m, "OnTriggerEnter", b.collider));
        }
        behaviours.ForEach(b => Send(b, "Update"));
        foreach (var b in behaviours)
            b.coroutines.RemoveAll(c => c.frame < Time.frameCount && Time.time >= c.resumeAt && !c.MoveNext());
        behaviours.ForEach(b => Send(b, "LateUpdate"));
        Input.keysDown.Clear();
    }

    static bool Overlap(GameObject a, GameObject b)
    {
        Vector3 p = a.transform.position, q = b.transform.position, e = a.collider.extents, f = b.collider.extents;
        return Math.Abs(p.x - q.x) < e.x + f.x && Math.Abs(p.y - q.y) < e.y + f.y && Math.Abs(p.z - q.z) < e.z + f.z;
    }

    /// <summary>
    /// Finds only non-public methods, so a public Update or Start is never called here, though
    /// Unity calls them whatever their access.
    /// </summary>
    static void Send(MonoBehaviour behaviour, string message, params object[] args) =>
        behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, args);
}
