// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which is the game's host and is not on
// this machine. It is not Unity's code: it holds only the members that the game's scripts call, written
// from those callers with Unity's behaviour, and a small host frame loop (Engine) that the start and the
// tests drive. There is no renderer: nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(Alive(a), Alive(b));
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        static Object Alive(Object o) { return ReferenceEquals(o, null) || o.destroyed ? null : o; }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
        /// <summary>
        /// Passing a component keeps nothing here, since a load checks the root GameObject, unlike
        /// Unity, which keeps the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { Engine.kept.Add(target); }
        /// <summary>
        /// Takes effect at once and leaves child objects alive, unlike Unity, which destroys at the
        /// end of the frame and takes the children with a GameObject.
        /// </summary>
        public static void Destroy(Object target)
        {
            target.destroyed = true;
            Component component = target as Component;
            if (component is object) component.gameObject.components.Remove(component);
            else
            {
                foreach (Component part in ((GameObject)target).components) part.destroyed = true;
                Engine.objects.Remove((GameObject)target);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _active = true;
        public Transform transform { get; private set; }
        public bool activeSelf { get { return _active; } }
        internal bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Only sets the flag: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { _active = value; }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray()) Engine.Call(component, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
    }

    /// <summary>
    /// position is a plain field: moving a parent does not move its children, unlike Unity, where a
    /// child's world position follows its parent.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine to its first yield at once, then the frame loop resumes it.
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, body = routine }); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public bool receiveShadows;
        public bool castShadows;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Any active camera counts here; Unity returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect { }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();
        public static float value { get { return (float)source.NextDouble(); } }
        /// <summary>
        /// NextDouble is below 1, so max is never returned, while Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (max - min) * value; }
    }

    /// <summary>To standard output. As the console's Collapse does, a line repeated on the frames that
    /// follow is printed once.</summary>
    public static class Debug
    {
        static string _last;
        static float _lastTime;
        public static void Log(object message) { Write("Debug.Log: " + message); }
        public static void LogError(object message) { Write("Debug.LogError: " + message); }
        static void Write(string line)
        {
            bool repeated = line == _last && Time.time - _lastTime < 2 * Time.deltaTime;
            _last = line;
            _lastTime = Time.time;
            if (!repeated) Console.WriteLine("[{0,6:0.00}] {1}", Time.time, line);
        }
    }

    public static class Gizmos
    {
        // Draws nothing: there is no renderer here.
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<string> released = new HashSet<string>();
        public static bool GetKey(string key) { return held.Contains(key); }
        public static bool GetKeyUp(string key) { return released.Contains(key); }
    }

    public static class Application
    {
        internal static string pendingLevel;
        public static string loadedLevelName { get; internal set; }
        public static bool isLoadingLevel { get { return pendingLevel != null; } }
        public static void LoadLevel(string name) { pendingLevel = name; }
    }

    public static class Resources
    {
        // Unlike FindObjectsOfType, this finds the components of inactive objects too.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>
    /// The host's frame loop, which only this stand-in has: the start and the tests register the scenes,
    /// feed keys and step frames.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Object> kept = new HashSet<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static List<Routine> routines = new List<Routine>();

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        public static void Press(string key) { Input.held.Add(key); }
        public static void Release(string key)
        {
            if (Input.held.Remove(key)) Input.released.Add(key);
        }

        /// <summary>Destroys every object and clears time, keys, coroutines and the loaded level.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
            kept.Clear();
            started.Clear();
            routines.Clear();
            Input.held.Clear();
            Input.released.Clear();
            Application.pendingLevel = null;
            Application.loadedLevelName = null;
            Time.time = 0;
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour == null || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy) continue;
                if (started.Add(behaviour)) Call(behaviour, "Start");
                Call(behaviour, "Update");
            }
            List<Routine> waiting = routines;
            routines = new List<Routine>();
            foreach (Routine routine in waiting)
            {
                if (routine.wakeAt > Time.time) routines.Add(routine);
                else Resume(routine);
            }
            Input.released.Clear();
            if (Application.pendingLevel != null) LoadPendingLevel();
        }

        internal static void Resume(Routine routine)
        {
            // A routine stops only when its owner is destroyed; Unity also stops the coroutines of
            // an object that is deactivated.
            if (routine.owner == null || !routine.body.MoveNext()) return;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            // Any yield other than WaitForSeconds, WaitForEndOfFrame included, resumes in the next
            // Step after the Updates; Unity resumes WaitForEndOfFrame at the end of the same
            // frame.
            routine.wakeAt = wait == null ? 0 : Time.time + wait.seconds;
            routines.Add(routine);
        }

        static void LoadPendingLevel()
        {
            string level = Application.pendingLevel;
            foreach (GameObject o in objects.ToArray())
            {
                Transform root = o.transform;
                while (root.parent != null) root = root.parent;
                if (!kept.Contains(root.gameObject)) Object.Destroy(o);
            }
            scenes[level]();
            Application.loadedLevelName = level;
            Application.pendingLevel = null;
        }

        /// <summary>Calls a message method by name, private ones and those of base classes too.</summary>
        internal static void Call(object target, string methodName)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) continue;
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public enum Type { Simple, Filled }
        public enum FillMethod { Radial360 }
        public Color color = new Color(1, 1, 1, 1);
        public Type type;
        public FillMethod fillMethod;
        public int fillOrigin;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Color color = new Color(1, 1, 1, 1);
    }
}
