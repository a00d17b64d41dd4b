// A plain stand-in for the Unity engine: only what the scripts and the start call; the start plays the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Rotation is ignored here, unlike Unity, which applies it to the copy.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.tag);
        foreach (var component in original.components.Skip(1)) copy.Add((Component)component.MemberwiseClone());
        copy.transform.position = position;
        return copy;
    }

    public static T[] FindObjectsOfType<T>() where T : Object => GameObject.scene.SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public List<Component> components = new();
    public string tag;
    public bool activeSelf = true;

    /// <summary>
    /// The string sets the tag here, unlike Unity, where it sets the name and the tag stays
    /// Untagged.
    /// </summary>
    public GameObject(string tag = "Untagged", bool inScene = true)
    {
        this.tag = tag;
        AddComponent<Transform>();
        if (inScene) scene.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public T AddComponent<T>() where T : Component, new() => Add(new T());
    public T Add<T>(T component) where T : Component { component.gameObject = this; components.Add(component); return component; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToArray())
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}

public class MonoBehaviour : Component { }
public class Transform : Component { public Vector3 position; }
public class Collider2D : Component { }
public class Rigidbody2D : Component { public Vector2 linearVelocity; public bool isKinematic; }
public class Collision2D(GameObject other) { public GameObject gameObject = other; public Collider2D collider => gameObject.GetComponent<Collider2D>(); }

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static float Distance(Vector3 a, Vector3 b) => System.Numerics.Vector3.Distance(new(a.x, a.y, a.z), new(b.x, b.y, b.z));
}

public struct Vector2(float x, float y) { public float x = x, y = y; public static Vector2 zero => new(0, 0); }
public struct Quaternion { public static Quaternion identity; }
public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }
/// <summary>
/// An axis never set reads 0 here, unlike Unity, which throws for an axis that is not set up.
/// </summary>
public static class Input { public static Dictionary<string, float> axes = new(); public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName); }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Mathf { public static int RoundToInt(float f) => (int)Math.Round(f); }
