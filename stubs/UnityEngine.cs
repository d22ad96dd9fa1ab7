// Stand-in for the Unity engine (UnityEngine): a plain, minimal version of the engine types that the
// game's code calls, so that it builds and runs in the console host. Not the engine: no rendering,
// physics or real assets; see Engine.cs for the frame loop that drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string ownName;

        public virtual string name { get { return ownName; } set { ownName = value; } }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>
        /// Destruction takes effect at once here and sends neither OnDisable nor OnDestroy, unlike
        /// Unity, which destroys after the current update and sends both.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                go.DestroyTree();
            }
            else if (o is Component c && c.gameObject != null)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        public static GameObject Instantiate(GameObject original)
        {
            return original.Clone(null);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            if (o is GameObject go)
            {
                go.dontDestroy = true;
            }
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool placeholder;
        internal bool dontDestroy;
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false)
        {
            Engine.roots.Add(this);
        }

        internal GameObject(string name, bool placeholder)
        {
            this.name = name;
            this.placeholder = placeholder;
            components.Add(new Transform { gameObject = this });
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                foreach (Behaviour b in Engine.BehavioursIn(this))
                {
                    if (!value)
                    {
                        Engine.StopCoroutines(b);
                    }
                    Engine.Send(b, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            // Awake is sent even on an inactive object here; Unity waits until the object becomes
            // active.
            Engine.Send(c, "Awake");
            if (activeInHierarchy)
            {
                Engine.Send(c, "OnEnable");
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            // A placeholder adds a missing concrete component and returns it here, where Unity's
            // GetComponent returns null.
            if (placeholder && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
            {
                return (T)(object)AddComponent(typeof(T));
            }
            return default(T);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name + "(Clone)", placeholder);
            copy.active = active;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.SetParent(parent);
            for (int i = 1; i < components.Count; i++)
            {
                // Copied components get no Awake or OnEnable here, unlike Unity's Instantiate,
                // which sends them to the clone.
                Component c = (Component)components[i].Copy();
                c.gameObject = copy;
                copy.components.Add(c);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Clone(copy.transform).name = child.name;
            }
            return copy;
        }

        internal void DestroyTree()
        {
            transform.SetParent(null);
            Engine.roots.Remove(this);
            MarkDestroyed();
        }

        void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components)
            {
                c.destroyed = true;
                if (c is Behaviour b)
                {
                    Engine.StopCoroutines(b);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 position
        {
            // World position is just the sum of local positions, ignoring parent rotation and
            // scale, which Unity applies.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            else
            {
                Engine.roots.Remove(gameObject);
            }
            // The local position is kept, so the world position moves; Unity's SetParent keeps the
            // world position by default.
            parent = newParent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            else if (!gameObject.destroyed)
            {
                Engine.roots.Add(gameObject);
            }
        }

        /// <summary>The child at a path of names; a blank placeholder makes what is missing.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = current.children.Find(t => t.name == part);
                if (next == null && current.gameObject.placeholder)
                {
                    next = new GameObject(part, true).transform;
                    next.SetParent(current);
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because " + name + " is inactive");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Later(time, this, () => Engine.Send(this, methodName));
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal float resumeAt;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y) : this(x, y, 0f) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = t < 0f ? 0f : (t > 1f ? 1f : t);
            return a + (b - a) * t;
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public static class Mathf
    {
        public static int Abs(int value) { return Math.Abs(value); }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        /// <summary>
        /// A settable field here, where Unity's is a read-only property; Play.Boot overwrites it
        /// per test.
        /// </summary>
        public static string persistentDataPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "RunnerGame");
    }

    public class Camera : Behaviour
    {
        static Camera mainCamera;

        /// <summary>The scene's camera; with no scene here, a blank placeholder made on first use.</summary>
        public static Camera main
        {
            get
            {
                if (!mainCamera)
                {
                    GameObject go = new GameObject("Main Camera", true);
                    Engine.roots.Add(go);
                    mainCamera = go.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }
    }

    public class AnimationState
    {
        public float time;
        public float length = 1f;
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly AnimationState state = new AnimationState();
        public bool isPlaying;
        public float sampledTime;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Sample() { sampledTime = state.time; }

        public IEnumerator GetEnumerator()
        {
            yield return state;
        }

        void Update()
        {
            if (isPlaying)
            {
                state.time += Time.deltaTime;
                isPlaying = state.time < state.length;
                Sample();
            }
        }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;

        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// A text file under the output's Resources/ folder (null when there is none); any other asset
        /// is a blank placeholder named after its path, since no art ships.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
                return files.Length == 0 ? null : (T)(Object)new TextAsset { name = path, text = File.ReadAllText(files[0]) };
            }
            if (typeof(T) == typeof(GameObject))
            {
                return (T)(Object)new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
            }
            T asset = Activator.CreateInstance<T>();
            asset.name = path;
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
