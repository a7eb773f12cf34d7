// Stand-in for the Unity engine: the built-in components that the scripts use. There is no renderer,
// sound device or navigation mesh behind them; they keep their state, and the loop moves bodies and agents.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1), center;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var value) && value is int i ? i : 0;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Camera : Behaviour
    {
        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}

namespace UnityEngine.AI
{
    // There is no mesh: the agent goes straight to its destination.
    public class NavMeshAgent : Behaviour
    {
        public float speed;
        public Vector3 destination;
        public bool autoBraking = true;
        public float remainingDistance => Vector3.Distance(transform.position, destination);
        internal void Step() => transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners)
                Engine.Guard(call);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    // An on-screen control that takes a pointer going down and up.
    public class EventTrigger : Behaviour
    {
        public readonly UnityEvent pointerDown = new UnityEvent(), pointerUp = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene changes at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
