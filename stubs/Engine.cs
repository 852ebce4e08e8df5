// Stand-in for the engine's own part, which is not Unity API: it loads the scripts, runs frames
// with Unity's lifecycle calls and coroutines, takes destroys at the end of a frame and builds
// prefabs from JSON. The host (example/, tests/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Engine
{
    internal static readonly List<Behaviour> _behaviours = new List<Behaviour>();
    private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
    private static readonly List<KeyValuePair<Object, float>> _destroys = new List<KeyValuePair<Object, float>>();
    private static int _frame;

    /// <summary>
    /// Calls each [RuntimeInitializeOnLoadMethod] of the scripts, as the game's load does.
    /// </summary>
    public static void Load(Assembly assembly)
    {
        foreach (var method in assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false))
                method.Invoke(null, null);
        }
    }

    /// <summary>
    /// Runs one frame of 1/60 s: Start where due, Update, coroutines, due destroys.
    /// </summary>
    public static void Frame()
    {
        foreach (var behaviour in _behaviours.ToArray())
        {
            if (behaviour._live && !behaviour._started)
            {
                behaviour._started = true;
                var routine = Call(behaviour, "Start") as IEnumerator;
                if (routine != null)
                    ((MonoBehaviour)behaviour).StartCoroutine(routine);
            }
        }
        foreach (var behaviour in _behaviours.ToArray())
        {
            if (behaviour._live && behaviour._started)
                Call(behaviour, "Update");
        }
        foreach (var coroutine in _coroutines.ToArray())
        {
            if (!coroutine._done && coroutine._steppedFrame != _frame && (coroutine._waitFor == null || coroutine._waitFor._done))
                Step(coroutine);
        }
        _coroutines.RemoveAll(c => c._done);
        foreach (var destroy in _destroys.ToArray())
        {
            if (destroy.Value <= Time.unscaledTime)
            {
                _destroys.Remove(destroy);
                Kill(destroy.Key as GameObject);
            }
        }
        _frame++;
        Time.unscaledTime += 1f / 60;
    }

    internal static void Destroy(Object obj, float seconds)
    {
        _destroys.Add(new KeyValuePair<Object, float>(obj, Time.unscaledTime + seconds));
    }

    /// <summary>
    /// Destroys the object with its components and children: OnDisable, then OnDestroy.
    /// </summary>
    private static void Kill(GameObject gameObject)
    {
        if (gameObject == null)
            return;
        var behaviours = gameObject.transform.GetComponentsInChildren<Behaviour>();
        foreach (var part in Tree(gameObject))
            part._destroyed = true;
        Refresh(gameObject);
        foreach (var behaviour in behaviours)
        {
            if (_behaviours.Remove(behaviour))
                Call(behaviour, "OnDestroy");
        }
        gameObject.transform.parent = null;
    }

    internal static IEnumerable<GameObject> Tree(GameObject gameObject)
    {
        yield return gameObject;
        foreach (var child in gameObject.transform._children.ToArray())
        {
            foreach (var part in Tree(child.gameObject))
                yield return part;
        }
    }

    internal static void Refresh(GameObject gameObject)
    {
        foreach (var behaviour in gameObject.transform.GetComponentsInChildren<Behaviour>())
            Refresh(behaviour);
    }

    /// <summary>
    /// Brings a behaviour in line with its object's state: Awake on first activation, then
    /// OnEnable or OnDisable as it goes live or stops; an inactive object's coroutines stop.
    /// </summary>
    internal static void Refresh(Behaviour behaviour)
    {
        var gameObject = behaviour.gameObject;
        bool active = !gameObject._detached && !gameObject._destroyed && gameObject.activeInHierarchy;
        if (active && !behaviour._awake)
        {
            behaviour._awake = true;
            _behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }
        if (!active)
        {
            foreach (var coroutine in _coroutines.Where(c => ReferenceEquals(c._owner, behaviour)))
                coroutine._done = true;
        }
        if ((active && behaviour.enabled) != behaviour._live)
        {
            behaviour._live = !behaviour._live;
            Call(behaviour, behaviour._live ? "OnEnable" : "OnDisable");
        }
    }

    internal static object Call(Component component, string methodName)
    {
        var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return method == null ? null : method.Invoke(component, null);
    }

    /// <summary>
    /// Runs the routine to its first yield at once; it goes on in the frames after.
    /// </summary>
    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        var coroutine = new Coroutine { _owner = owner, _routine = routine };
        Step(coroutine);
        if (!coroutine._done)
            _coroutines.Add(coroutine);
        return coroutine;
    }

    private static void Step(Coroutine coroutine)
    {
        coroutine._steppedFrame = _frame;
        if (coroutine._routine.MoveNext())
            coroutine._waitFor = coroutine._routine.Current as Coroutine;
        else
            coroutine._done = true;
    }

    /// <summary>
    /// Builds a prefab: a name, components by type name with field values, and children. A string
    /// for a GameObject or component field names an object of the same prefab.
    /// </summary>
    internal static GameObject Build(JsonElement data, bool detached)
    {
        var objects = new Dictionary<string, GameObject>();
        var fields = new Dictionary<Component, JsonElement>();
        var root = Create(data, null, objects, fields);
        root._prefab = data;
        foreach (var pair in fields)
        {
            foreach (var property in pair.Value.EnumerateObject())
            {
                var field = pair.Key.GetType().GetField(property.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                var type = field.FieldType;
                object value;
                if (property.Value.ValueKind == JsonValueKind.String && typeof(Object).IsAssignableFrom(type))
                    value = type == typeof(GameObject) ? objects[property.Value.GetString()] : (object)objects[property.Value.GetString()].GetComponent(type);
                else
                    value = JsonSerializer.Deserialize(property.Value.GetRawText(), type);
                field.SetValue(pair.Key, value);
            }
        }
        if (!detached)
        {
            foreach (var part in objects.Values)
                part._detached = false;
            Refresh(root);
        }
        return root;
    }

    private static GameObject Create(JsonElement data, Transform parent, Dictionary<string, GameObject> objects, Dictionary<Component, JsonElement> fields)
    {
        var gameObject = new GameObject(data.GetProperty("name").GetString());
        gameObject._detached = true;
        gameObject.transform.parent = parent;
        objects[gameObject.name] = gameObject;
        JsonElement value;
        if (data.TryGetProperty("components", out value))
        {
            foreach (var component in value.EnumerateObject())
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(component.Name)).First(t => t != null);
                fields.Add(gameObject.Attach(type), component.Value);
            }
        }
        if (data.TryGetProperty("children", out value))
        {
            foreach (var child in value.EnumerateArray())
                Create(child, gameObject.transform, objects, fields);
        }
        return gameObject;
    }
}
