// Stand-in for Unity, which can't be had here: only what is called.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => default;
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
}

public record struct Vector3(float x, float y, float z);

public static class Time
{
    /// <summary>
    /// Settable here; Unity's is read-only and set by the engine.
    /// </summary>
    public static float deltaTime;
}

public class GameObject
{
    private readonly List<Component> components = new();
    public string name, tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform { get; }

    public GameObject()
    {
        transform = AddComponent<Transform>();
    }

    /// <summary>
    /// Only flips the flag, whereas Unity's SetActive also runs components' OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Call(component, "Awake");
        Call(component, "OnEnable");
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components)
        {
            Call(component, methodName, value);
        }
    }

    private static void Call(Component component, string methodName, object value = null)
    {
        component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(component, value == null ? null : new[] { value });
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component { }

public class Collider2D : Component { }

public class Transform : Component
{
    /// <summary>
    /// Starts at all zeros here, while Unity's starts at one on each axis.
    /// </summary>
    public Vector3 localScale;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class Animator : Component
{
    private readonly Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value) => bools[name] = value;

    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}
