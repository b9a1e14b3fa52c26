// A stand-in for the Unity engine's API, not the engine: objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine;

public class Object
{
    const BindingFlags everyField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public string name;
    internal bool destroyed;

    static bool Dead(Object o) => o is null || o.destroyed;
    public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        Dictionary<Object, Object> copies = new();
        GameObject copy = Copy(original, null, copies);
        // Fields that point inside the original point at the copies.
        foreach (Object c in copies.Values)
            foreach (FieldInfo f in c.GetType().GetFields(everyField))
                if (f.GetValue(c) is Object v && copies.TryGetValue(v, out Object mine))
                    f.SetValue(c, mine);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
    {
        GameObject copy = new GameObject(original.name);
        copy.tag = original.tag;
        copy.SetActive(original.activeSelf);
        copy.transform.position = original.transform.position;
        copy.transform.rotation = original.transform.rotation;
        copy.transform.parent = parent;
        copies[original] = copy;
        copies[original.transform] = copy.transform;
        foreach (Component c in original.components.Where(c => !(c is Transform)))
            copies[c] = copy.Add(c.Clone());
        foreach (Transform child in original.transform.children)
            Copy(child.gameObject, copy.transform, copies);
        return copy;
    }

    /// <summary>
    /// Only whole GameObjects can be destroyed here; Unity's Destroy also takes a component and an
    /// optional delay.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

    public static T[] FindObjectsOfType<T>() where T : Component => Engine.scene.Where(g => g.Active).SelectMany(g => g.components.OfType<T>()).ToArray();

    internal static MethodInfo Method(object target, string name) => target.GetType().GetMethod(name, everyField);
}

public class GameObject : Object
{
    internal List<Component> components = new();
    bool active = true;
    public string tag = "Untagged";
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.scene.Add(this);
    }

    public bool activeSelf => active;
    internal bool Active => active && (transform.parent == null || transform.parent.gameObject.Active);
    public void SetActive(bool value) => active = value;
    public bool CompareTag(string value) => tag == value;
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(string methodName)
    {
        // Only the by-name form exists here; Unity also takes an IEnumerator.
        Engine.Resume(this, (IEnumerator)Method(this, methodName).Invoke(this, null));
    }
}

public class Transform : Component
{
    Transform parentTransform;
    internal List<Transform> children = new();
    Vector3 localPosition;
    Quaternion localRotation = Quaternion.identity;

    public Vector3 position
    {
        // No scale enters position here, unlike Unity, where a parent's scale multiplies a child's
        // local position.
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value.x, value.y, value.z);
    }

    public Vector3 forward => rotation * Vector3.forward;

    // A child keeps its place in the world when its parent changes, then moves and turns with it.
    public Transform parent
    {
        get => parentTransform;
        set
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            parentTransform?.children.Add(this);
            position = p;
            rotation = r;
        }
    }

    public void LookAt(Transform target)
    {
        rotation = Quaternion.LookRotation(target.position - position);
    }
}
