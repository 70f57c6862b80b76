// Stand-in for Unity's player loop and its static services (Application, Time, Screen, Debug).
// The host calls Engine.Frame to run one frame: Start once before a behaviour's first Update, then
// Update, then 2D triggers, then OnGUI, then the deferred destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 1f / 60f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        private static HashSet<(BoxCollider2D, BoxCollider2D)> s_overlaps = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static void Frame()
        {
            Time.deltaTime = frameTime;
            Input.NextFrame();
            List<MonoBehaviour> live = objects.ToList().SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started && b.enabled && !b.destroyed))
            {
                b.started = true;
                Send(b, "Start");
            }
            SendToLive(live, "Update");
            Triggers();
            GUI.drawnButtons.Clear();
            SendToLive(live, "OnGUI");
            foreach (Component c in pendingDestroys.OfType<Component>()) c.gameObject.components.Remove(c);
            objects.RemoveAll(go => go.destroyed);
            pendingDestroys.Clear();
        }

        /// <summary>Started, enabled behaviours not destroyed since the frame began get the message.</summary>
        private static void SendToLive(List<MonoBehaviour> live, string method)
        {
            foreach (MonoBehaviour b in live) if (b.started && b.enabled && !b.destroyed) Send(b, method);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frameTime); i++) Frame();
        }

        /// <summary>Sends OnTriggerEnter2D to both objects when two boxes begin to overlap and one has a Rigidbody2D.</summary>
        private static void Triggers()
        {
            BoxCollider2D[] boxes = objects.SelectMany(go => go.GetComponents<BoxCollider2D>()).ToArray();
            var overlaps = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if ((a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) || !a.Overlaps(b)) continue;
                    overlaps.Add((a, b));
                    if (s_overlaps.Contains((a, b))) continue;
                    foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>()) Send(m, "OnTriggerEnter2D", b);
                    foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>()) Send(m, "OnTriggerEnter2D", a);
                }
            s_overlaps = overlaps;
        }

        /// <summary>Calls a message method, private or public, when the behaviour has one; an exception is logged as Unity does.</summary>
        private static void Send(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public static class Application
    {
        /// <summary>Builders of the levels, registered by the host under their numbers.</summary>
        public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();

        /// <summary>Destroys every object not kept by DontDestroyOnLoad at once, then builds the level.</summary>
        public static void LoadLevel(int level)
        {
            foreach (GameObject go in Engine.objects.Where(go => !go.transform.Root().gameObject.kept).ToList())
            {
                go.MarkDestroyed();
                Engine.objects.Remove(go);
            }
            levels[level]();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    /// <summary>Writes the game's log to standard output.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }
}
