// Stand-in for UnityEngine, the engine the scripts run in (not had here): only the members that
// the scripts call. Engine.cs plays the engine's own part: frames, lifecycle, coroutines, prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;

        /// <summary>
        /// A destroyed object counts as null, as Unity's null check does.
        /// </summary>
        internal virtual bool IsDestroyed
        {
            get { return _destroyed; }
        }

        public static void Destroy(Object obj, float seconds = 0f)
        {
            Engine.Destroy(obj, seconds);
        }

        /// <summary>
        /// Builds a live copy of a prefab from the data it was loaded from.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a component whose object was built from prefab data can be copied here, and the
            // copy is built fresh from that data. Unity's Instantiate clones any object with its
            // current state.
            var prefab = ((Component)(Object)original).gameObject._prefab;
            return (T)(Object)Engine.Build(prefab, false).GetComponent(original.GetType());
        }

        // No scene is ever loaded here.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.IsDestroyed;
            bool bNull = (object)b == null || b.IsDestroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> _components = new List<Component>();
        internal JsonElement _prefab;
        internal bool _detached;
        private bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(typeof(Transform));
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            _activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Attach(typeof(T));
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// Adds a component without waking it; array fields start empty, as serialized.
        /// </summary>
        internal Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.FieldType.IsArray && field.GetValue(component) == null)
                    field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            }
            _components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal override bool IsDestroyed
        {
            get { return gameObject.IsDestroyed; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            // Takes inactive children too, whereas Unity's GetComponentsInChildren without an
            // argument skips inactive objects.
            return Engine.Tree(gameObject).SelectMany(o => o._components).OfType<T>().ToArray();
        }

        /// <summary>
        /// The options are ignored here. With RequireReceiver, Unity logs an error when no
        /// component has the method.
        /// </summary>
        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            foreach (var component in GetComponentsInChildren<Component>())
                Engine.Call(component, methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if ((object)_parent != null)
                    _parent._children.Remove(this);
                _parent = value;
                if ((object)value != null)
                    value._children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        internal bool _awake;
        internal bool _live;
        internal bool _started;
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                Engine.Refresh(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal Coroutine _waitFor;
        internal int _steppedFrame = -1;
        internal bool _done;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        /// <summary>
        /// A fixed 16:9; Unity's aspect follows the screen or viewport.
        /// </summary>
        public float aspect = 16f / 9f;

        /// <summary>
        /// The first enabled camera.
        /// </summary>
        public static Camera main
        {
            // The MainCamera tag is not checked here, unlike Unity, whose Camera.main needs it.
            get { return Engine._behaviours.OfType<Camera>().FirstOrDefault(c => c._live); }
        }
    }

    public struct Vector3
    {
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

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", x, y, z);
        }
    }

    /// <summary>
    /// Kept as the Euler angles it was made from.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static float Range(float min, float max)
        {
            // The max is never returned here, while Unity's float Range includes it.
            return min + (float)_random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float unscaledTime { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>
        /// True, as in a development build; a test may set it to take the other branch.
        /// </summary>
        public static bool isDebugBuild = true;
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> _ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return _ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _ints[key] = value;
        }

        public static void DeleteAll()
        {
            _ints.Clear();
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Builds the prefab Resources/path.json beside the program, detached: not awake and not
        /// in the scene. Null where there is no such file.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
                return null;
            var root = Engine.Build(JsonDocument.Parse(File.ReadAllText(file)).RootElement, true);
            return (T)(Object)root.GetComponent(typeof(T));
        }

        /// <summary>
        /// Does nothing here; Unity unloads assets that nothing references.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }
}
