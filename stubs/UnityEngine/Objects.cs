// Stand-in for the Unity engine: objects, components and scripts, and the static services they call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        // The object goes at the end of the frame.
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This stub only creates and attaches the component. Unity's AddComponent also runs a
        /// script's Awake before returning, and OnEnable when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Itself and its active descendants, depth first.
        public T[] GetComponentsInChildren<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            var wasActive = Tree().Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            foreach (var g in value ? Tree().Where(g => g.activeInHierarchy).ToList() : wasActive)
                Engine.Activated(g, value);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }

        /// <summary>
        /// An undefined tag gives null here, and an empty array from FindGameObjectsWithTag, unlike
        /// Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    // World space and unit scale: a child keeps its own position.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: switching it calls neither OnEnable nor OnDisable, as
        /// Unity's enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the method, private ones too, after time seconds of scaled time.
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

        public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);

        public void StopCoroutine(string methodName)
        {
            foreach (var c in Engine.coroutines.Where(c => c.owner == this && c.name == methodName))
                c.stopped = true;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal System.Collections.IEnumerator routine;
        internal float wake;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class SerializeField : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public struct LayerMask { }
    public enum Space { World, Self }
    public enum KeyCode { None, Space, A, D, S, W, LeftShift }

    public static class Time
    {
        public static float timeScale = 1, time, deltaTime;
    }

    public static class Application
    {
        /// <summary>
        /// A settable field set to true here; Unity's isPlaying is read-only and false in edit
        /// mode.
        /// </summary>
        public static bool isPlaying = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message, Object context = null) => Log(message);
        public static void LogError(object message) => Log(message);
    }

    // Kept in memory: a new run of the game starts with none.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    // The host presses and releases keys between frames; the next frame sees them go down or up.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>(),
            down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static void Press(KeyCode key) { held.Add(key); pressed.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); released.Add(key); }

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            up.Clear();
            up.UnionWith(released);
            pressed.Clear();
            released.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            pressed.Clear();
            released.Clear();
            NextFrame();
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>
        /// Each axis here reads only its letter keys or Space; Unity's default Horizontal and
        /// Vertical axes also take the arrow keys and a joystick.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName switch
        {
            "Horizontal" => Axis(KeyCode.D, KeyCode.A),
            "Vertical" => Axis(KeyCode.W, KeyCode.S),
            "Jump" => Axis(KeyCode.Space, KeyCode.None),
            _ => throw new ArgumentException("Input Axis " + axisName + " is not setup"),
        };

        static float Axis(KeyCode plus, KeyCode minus) => (held.Contains(plus) ? 1 : 0) - (held.Contains(minus) ? 1 : 0);
    }
}
