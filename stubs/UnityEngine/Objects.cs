// Stand-in for the Unity engine, not the engine: only the members that the game's scripts, the example
// and the tests call, and the engine's own part: the frame loop that sends the message methods.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Destroys at once, where the engine waits for the frame's end: OnDestroy runs and later frames skip
        /// the object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Component[] dying = obj is GameObject go ? go.components.ToArray() : new[] { (Component)obj };
            foreach (Component c in dying)
            {
                c.gameObject.components.Remove(c);
                Engine.live.Remove(c);
                Engine.Send(c, "OnDestroy");
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject => this;
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Engine.live.Add(c);
            Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    /// <summary>
    /// There are no parents here, so every object is a root and its local position is its position.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        private Vector3 euler;

        public Vector3 localPosition { get => position; set => position = value; }

        /// <summary>
        /// Read back in 0 to 360, as the engine gives it.
        /// </summary>
        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        private static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the body to its first yield at once; the rest runs on later frames while this script lives.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.waiting.Add((this, routine));
            }
        }
    }

    /// <summary>
    /// The engine's part: it keeps the objects of the world and runs frames.
    /// </summary>
    public static class Engine
    {
        internal static List<Component> live = new List<Component>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> waiting = new List<(MonoBehaviour, IEnumerator)>();

        // The message methods are private, so they are found by name, as the engine does.
        internal static void Send(Component c, string message) =>
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);

        /// <summary>
        /// One frame: Start once for each new script, then FixedUpdate, Update and the waiting coroutines.
        /// </summary>
        public static void RunFrame()
        {
            MonoBehaviour[] scripts = live.OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour s in scripts.Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour s in scripts.Where(live.Contains))
                {
                    Send(s, message);
                }
            }
            foreach ((MonoBehaviour owner, IEnumerator routine) in waiting.ToArray())
            {
                if (!live.Contains(owner) || !routine.MoveNext())
                {
                    waiting.Remove((owner, routine));
                }
            }
        }
    }
}
