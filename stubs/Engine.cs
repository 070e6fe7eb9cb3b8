// Stand-in for the Unity engine, the host that loads the game's scripts. It does the part of Unity's
// work that the scripts rely on: objects, components and their lifecycle, frames, coroutines, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        // Unity's null: a destroyed object equals null and is false as a bool
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => (o is null || o is Object) && this == (Object)o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destruction takes effect at once, with OnDisable and OnDestroy called before the call
        /// returns, unlike Unity, which delays Object.Destroy until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy && !Engine.building) Engine.Activate(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { name = name };
            c.gameObject = this;
            if (c is Transform t)
            {
                // a RectTransform takes the place of the plain Transform, as in Unity
                if (transform != null) components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;
        public Quaternion rotation;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool woken, live, started;

        public bool enabled
        {
            get => on;
            set { on = value; if (woken) Engine.Refresh(this); }
        }

        public bool isActiveAndEnabled => live;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var r = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
            return new Coroutine();
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Creates the object with new and calls no Awake or OnEnable on it, unlike Unity, which
        /// calls both on a new ScriptableObject.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public sealed class Coroutine { }
    public sealed class WaitForEndOfFrame { }
    public sealed class WaitForSecondsRealtime
    {
        public float waitTime;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
    }
    public class AsyncOperation { }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }

    /// <summary>The engine's loop: what the host calls to load scenes and run frames.</summary>
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public int frame; public double until; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static bool building;
        static string pending;
        static int frame;
        static double clock;

        /// <summary>The scenes in the build, by name: each builds its objects.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string activeScene { get; private set; }

        /// <summary>Releases a key: Input.GetKeyUp answers it during the next frame.</summary>
        public static void ReleaseKey(KeyCode key) => Input.released.Add(key);

        /// <summary>Runs one frame that lasts the given seconds of real time.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            clock += seconds;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            List<Behaviour> running = behaviours.Where(b => b.live && b is MonoBehaviour).ToList();
            foreach (Behaviour b in running)
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator e) ((MonoBehaviour)b).StartCoroutine(e);
                }
            }
            // Only Start and Update are called each frame; LateUpdate and FixedUpdate never are,
            // unlike Unity.
            foreach (Behaviour b in running)
            {
                if (b.live && b.started) Call(b, "Update");
            }
            // A routine resumes only after yielding null, a WaitForSecondsRealtime or a
            // WaitForEndOfFrame. One that yields anything else, such as an AsyncOperation or
            // another IEnumerator, is never resumed here, while Unity resumes it when the
            // operation completes or the nested routine ends.
            Resume(r => r.wait is WaitForSecondsRealtime ? clock >= r.until - 1e-6 : r.wait == null && r.frame < frame);
            foreach (UI.ContentSizeFitter f in Object.FindObjectsOfType<UI.ContentSizeFitter>()) f.Fit();
            Resume(r => r.wait is WaitForEndOfFrame);
            Input.released.Clear();
            if (pending != null)
            {
                string scene = pending;
                pending = null;
                Load(scene);
            }
        }

        /// <summary>Ends everything that runs, as a new start of the application would.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Destroy(go);
            routines.Clear();
            pending = activeScene = null;
            Time.timeScale = 1;
        }

        internal static AsyncOperation Request(string scene)
        {
            if (!scenes.ContainsKey(scene))
            {
                Debug.LogError($"Scene '{scene}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            pending = scene;
            return new AsyncOperation();
        }

        static void Load(string scene)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Destroy(go);
            int first = objects.Count;
            building = true;
            scenes[scene]();
            building = false;
            activeScene = scene;
            foreach (GameObject go in objects.Skip(first).ToList()) Activate(go, false);
        }

        internal static void Added(Component c)
        {
            // fields that Unity's serializer creates: events, lists, arrays and strings
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Type t = f.FieldType;
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null && !typeof(Delegate).IsAssignableFrom(t)
                    && (t.IsArray || t == typeof(string) || t.IsDefined(typeof(SerializableAttribute), false)))
                {
                    f.SetValue(c, t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : t == typeof(string) ? "" : Activator.CreateInstance(t));
                }
            }
            if (c is Behaviour b)
            {
                behaviours.Add(b);
                if (!building) Wake(b);
            }
        }

        internal static void Activate(GameObject go, bool children = true)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is Behaviour b) Wake(b);
            }
            for (int i = 0; children && i < go.transform.childCount; i++)
            {
                GameObject child = go.transform.GetChild(i).gameObject;
                if (child.activeSelf) Activate(child);
            }
        }

        static void Wake(Behaviour b)
        {
            if (!b.woken && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.woken = true;
                Call(b, "Awake");
            }
            if (b.woken) Refresh(b);
        }

        internal static void Refresh(Behaviour b)
        {
            bool live = b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
            if (!b.gameObject.activeInHierarchy) routines.RemoveAll(r => r.owner == b);
            if (live == b.live) return;
            b.live = live;
            Call(b, live ? "OnEnable" : "OnDisable");
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                while (go.transform.childCount > 0) Destroy(go.transform.GetChild(0).gameObject);
                foreach (Component c in go.components.ToList()) Destroy(c);
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is Behaviour b)
                {
                    b.enabled = false;
                    routines.RemoveAll(r => r.owner == b);
                    behaviours.Remove(b);
                    if (b.woken) Call(b, "OnDestroy");
                }
            }
            obj.destroyed = true;
        }

        internal static object Call(Behaviour b, string method)
        {
            for (Type t = b.GetType(); t != typeof(Behaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m == null) continue;
                try
                {
                    return m.Invoke(b, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                    return null;
                }
            }
            return null;
        }

        static void Resume(Func<Routine, bool> due)
        {
            foreach (Routine r in routines.Where(due).ToList())
            {
                if (routines.Contains(r)) Step(r);
            }
        }

        internal static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    routines.Remove(r);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                routines.Remove(r);
                return;
            }
            r.wait = r.body.Current;
            r.frame = frame;
            if (r.wait is WaitForSecondsRealtime w) r.until = clock + w.waitTime;
        }
    }
}
