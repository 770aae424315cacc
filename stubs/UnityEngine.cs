// Stand-in for the Unity engine, which can't run here: only what the scripts and the host call; no renderer, gravity or collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class GameObject {
    internal static List<GameObject> all = new List<GameObject>();
    List<Component> components = new List<Component>();
    public string name;
    public string tag;
    public int layer;
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable and deactivates the
    /// children in the hierarchy.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    /// <summary>
    /// Unlike Unity, this calls the method on every component, Transform included, not just
    /// scripts, and a missing receiver gives no error.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        if (!activeSelf)
            return;
        foreach (Component component in components)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public bool CompareTag(string tag)
    {
        return gameObject.tag == tag;
    }
}

public class MonoBehaviour : Component {
}

public class Transform : Component {
    Transform parent;
    List<Transform> children = new List<Transform>();
    Vector3 localPosition;
    public Vector3 eulerAngles;

    public Vector3 position
    {
        get { return parent == null ? localPosition : parent.position + localPosition; }
        set { localPosition = parent == null ? value : value - parent.position; }
    }

    public int childCount { get { return children.Count; } }

    public Transform GetChild(int index)
    {
        return children[index];
    }

    /// <summary>
    /// Keeps the local position, so the world position shifts by the parent's, unlike Unity's
    /// SetParent, which keeps the world position.
    /// </summary>
    public void SetParent(Transform parent)
    {
        this.parent = parent;
        parent.children.Add(this);
    }

    /// <summary>
    /// Unlike Unity, only the sign of axis.z counts and the angle is never wrapped into 0 to 360,
    /// so two -20 turns read -40.
    /// </summary>
    public void Rotate(Vector3 axis, float angle)
    {
        eulerAngles.z += angle * Math.Sign(axis.z);
    }
}

public class Rigidbody2D : Component {
    public bool isKinematic;
    public Vector2 velocity;

    /// <summary>
    /// Unlike Unity, mass is ignored: force times one frame's time goes straight into velocity.
    /// </summary>
    public void AddForce(Vector2 force)
    {
        velocity.x += force.x * Time.deltaTime;
        velocity.y += force.y * Time.deltaTime;
    }
}

public class Collider2D : Component {
    public Vector2 size;
}

public class Animator : Component {
    Dictionary<string, int> integers = new Dictionary<string, int>();
    public string state;

    public void SetInteger(string name, int value)
    {
        integers[name] = value;
    }

    public int GetInteger(string name)
    {
        return integers.GetValueOrDefault(name);
    }

    public void Play(string stateName)
    {
        state = stateName;
    }
}

public class AudioClip {
    public string name;
}

public class AudioSource : Component {
    public void PlayOneShot(AudioClip clip)
    {
        Console.WriteLine("play " + clip.name);
    }
}

public enum KeyCode { A, D, S, W }

public static class Input {
    static HashSet<KeyCode> held = new HashSet<KeyCode>();
    static HashSet<KeyCode> before = new HashSet<KeyCode>();

    public static void Hold(IEnumerable<KeyCode> keys)
    {
        before = held;
        held = new HashSet<KeyCode>(keys);
    }

    public static bool GetKey(KeyCode key)
    {
        return held.Contains(key);
    }

    public static bool GetKeyUp(KeyCode key)
    {
        return before.Contains(key) && !held.Contains(key);
    }
}

public struct LayerMask {
    public int value;
}

public struct RaycastHit2D {
    public Collider2D collider;
}

public static class Physics2D {
    // Only a zero distance is cast: the first active collider on a layer in the mask whose box holds the origin.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, LayerMask layerMask)
    {
        foreach (GameObject o in GameObject.all)
        {
            Collider2D collider = o.GetComponent<Collider2D>();
            Vector3 center = o.transform.position;
            if (o.activeSelf && collider != null && (layerMask.value & 1 << o.layer) != 0
                && Math.Abs(origin.x - center.x) * 2 <= collider.size.x && Math.Abs(origin.y - center.y) * 2 <= collider.size.y)
                return new RaycastHit2D { collider = collider };
        }
        return new RaycastHit2D();
    }

    public static void Simulate(float step)
    {
        foreach (GameObject o in GameObject.all)
        {
            Rigidbody2D body = o.GetComponent<Rigidbody2D>();
            if (body != null && !body.isKinematic)
                o.transform.position += new Vector3(body.velocity.x * step, body.velocity.y * step, 0);
        }
    }
}

public struct Vector2 {
    public float x;
    public float y;
    public static Vector2 right = new Vector2(1, 0);
    public static Vector2 left = new Vector2(-1, 0);
    public static Vector2 zero = new Vector2(0, 0);

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 operator *(Vector2 v, float f)
    {
        return new Vector2(v.x * f, v.y * f);
    }

    public static implicit operator Vector2(Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }
}

public struct Vector3 {
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}

public static class Mathf {
    public static float Abs(float f)
    {
        return Math.Abs(f);
    }
}

public static class Time {
    /// <summary>
    /// Fixed at one sixtieth, unlike Unity, where it is the last frame's real length.
    /// </summary>
    public static float deltaTime = 1f / 60;
}

public static class Debug {
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}
