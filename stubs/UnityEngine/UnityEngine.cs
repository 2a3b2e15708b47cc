// Stands in for the Unity engine: only what the scripts call and the console host needs to drive
// them. No rendering, no geometry, no physics simulation.
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
    public string name;
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    readonly List<Component> components = new();

    public void SetActive(bool value) => activeSelf = value;

    public bool CompareTag(string tag) => this.tag == tag;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Calls the method of that name, public or private, on each component, as the engine does.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
        {
            var method = component.GetType().GetMethod(methodName,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;

    // The force acts for one physics step on a mass of 1.
    public void AddForce(Vector2 force) => velocity = velocity + force * Time.deltaTime;
}

public class Collider2D : Component
{
    public Bounds bounds;
    public bool isTrigger;
    // The colliders in contact, kept by the host.
    public readonly List<Collider2D> touching = new();

    // Counts the touched colliders on the filter's layers.
    public int Cast(Vector2 direction, ContactFilter2D contactFilter, RaycastHit2D[] results, float distance)
        => touching.Count(c => (contactFilter.layerMask & 1 << c.gameObject.layer) != 0);
}

public class Collision2D
{
    public GameObject gameObject;
}

public struct ContactFilter2D
{
    public int layerMask;
}

public struct RaycastHit2D
{
}

public static class LayerMask
{
    static readonly string[] layers = { "Default", "Ground", "Vine" };

    public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
}

public struct Vector2
{
    public float x;
    public float y;
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 down => new Vector2(0, -1);

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
}

public struct Vector3
{
    public float x;
    public float y;

    public static Vector3 operator /(Vector3 v, float d) => new Vector3 { x = v.x / d, y = v.y / d };
}

public struct Bounds
{
    public Vector3 size;
}

public enum KeyCode
{
    Space,
    Escape
}

public static class Input
{
    // Set by the host: the held axes, and the keys pressed in the current frame.
    public static readonly Dictionary<string, float> axes = new();
    public static readonly HashSet<string> keys = new();

    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);

    public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());

    public static bool GetKeyDown(string name) => keys.Contains(name);
}

public static class Time
{
    // The physics step.
    public static float deltaTime = 0.02f;
}

public static class Application
{
    public static event Action quitting;

    // Raises quitting; ending the process is left to the host.
    public static void Quit() => quitting?.Invoke();
}
