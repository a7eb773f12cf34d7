// Stand-in for the Unity engine: the player loop. The start (host/) tells it how each scene is built;
// it calls the scripts' callbacks in the engine's order, on frames of 0.02 s of scaled time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frame = 0.02f;
        public static string scene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static string pending;
        static Action<string> build;
        static bool live;
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // A new run of the game: nothing saved, nothing held, and the first scene built by build.
        public static void Start(string firstScene, Action<string> buildScene)
        {
            build = buildScene;
            PlayerPrefs.ints.Clear();
            Input.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
            Load(firstScene);
        }

        static void Load(string name)
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            touching.Clear();
            pending = null;
            live = false;
            scene = name;
            build(name);
            // One frame as in the editor, then play starts.
            Application.isPlaying = false;
            foreach (var script in Scripts().Where(s => s.GetType().IsDefined(typeof(ExecuteInEditMode))))
                Call(script, "Update");
            Application.isPlaying = true;
            live = true;
            foreach (var g in Objects().Where(g => g.activeInHierarchy))
                Activated(g, true);
        }

        internal static void Activated(GameObject g, bool active)
        {
            if (!live) return;
            foreach (var script in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (active && !script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
                if (script.enabled) Call(script, active ? "OnEnable" : "OnDisable");
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frame); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Input.NextFrame();
            Time.deltaTime = frame * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                if (!Running(script)) continue;
                script.started = true;
                Call(script, "Start");
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and physics run once per frame here, with the frame's scaled delta,
                // and not at all while timeScale is 0. Unity runs FixedUpdate on its own fixed
                // timestep, which can come zero or several times in one rendered frame.
                Each("FixedUpdate");
                Physics();
            }
            Each("Update");
            foreach (var c in coroutines.Where(c => !c.stopped && c.wake <= Time.time).ToList())
                Step(c);
            coroutines.RemoveAll(c => c.stopped);
            foreach (var invoke in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner) Call(invoke.owner, invoke.method);
            }
            foreach (var g in doomed.OfType<GameObject>().SelectMany(g => g.Tree()).ToList())
            {
                objects.Remove(g);
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            doomed.Clear();
            if (pending != null) Load(pending);
        }

        // The scene's objects in its order: each root, then its children, depth first.
        public static List<GameObject> Objects() => objects.Where(g => g.transform.parent == null).SelectMany(g => g.Tree()).ToList();

        static List<MonoBehaviour> Scripts() =>
            Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Running(MonoBehaviour script) => script && script.enabled && script.gameObject.activeInHierarchy;

        static void Each(string method)
        {
            foreach (var script in Scripts())
                if (script.started && Running(script)) Call(script, method);
        }

        // Bodies that are not kinematic and agents move, then triggers that start or stop touching are told.
        static void Physics()
        {
            var active = Objects().Where(g => g.activeInHierarchy).ToList();
            foreach (var g in active)
            {
                var body = g.GetComponent<Rigidbody>();
                // A body that is not kinematic moves here only by its velocity, with no gravity or
                // collision. Unity also pulls it down by gravity when useGravity is on, as it is
                // by default.
                if (body && !body.isKinematic) g.transform.position += body.velocity * Time.deltaTime;
                var agent = g.GetComponent<NavMeshAgent>();
                if (agent && agent.enabled) agent.Step();
            }
            var boxes = active.SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            var entered = now.Except(touching).ToList();
            var left = touching.Except(now).ToList();
            touching = now;
            foreach (var (a, b) in entered) Tell(a, b, "OnTriggerEnter");
            foreach (var (a, b) in left) Tell(a, b, "OnTriggerExit");
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            // Boxes are compared on the world axes using position plus center, with rotation and
            // scale ignored. Unity's box collider turns and scales with its transform.
            Vector3 d = a.transform.position + a.center - b.transform.position - b.center, reach = (a.size + b.size) * 0.5f;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }

        static void Tell(BoxCollider a, BoxCollider b, string message)
        {
            if (!a || !b || !a.enabled || !b.enabled) return;
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string name)
        {
            var routine = Method(owner, name)?.Invoke(owner, null) as System.Collections.IEnumerator;
            var c = new Coroutine { owner = owner, name = name, routine = routine, stopped = routine == null };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more = false;
            if (c.stopped || !c.owner || !Guard(() => more = c.routine.MoveNext()) || !more)
            {
                c.stopped = true;
                return;
            }
            c.wake = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        // Calls the script's method by name, private ones too, with value when the method takes one.
        internal static void Call(MonoBehaviour script, string name, object value = null)
        {
            var method = Method(script, name);
            if (method != null)
                Guard(() => method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value }));
        }

        static MethodInfo Method(MonoBehaviour script, string name)
        {
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        // As in the engine, a script's exception is logged and the loop goes on.
        internal static bool Guard(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                e = (e as TargetInvocationException)?.InnerException ?? e;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
                return false;
            }
        }
    }
}
