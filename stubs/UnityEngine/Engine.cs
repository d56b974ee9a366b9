// Unity engine stand-in, not the engine: the host's side. The host gives the build list, steps
// frames and says when two GameObjects' colliders begin and end to overlap; this runs the scripts'
// Start, Update, trigger messages and Invoke timers on scaled time, and loads scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The frame length that Run steps by: 64 frames a second, exact in binary.</summary>
        public const float FrameSeconds = 1f / 64;

        sealed class Timer
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        sealed class Contact
        {
            public GameObject a, b;
            public bool counting, ended;
        }

        static (string name, Action build)[] buildList = Array.Empty<(string, Action)>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Contact> contacts = new List<Contact>();
        static int pendingScene = -1;
        static double clock;

        internal static Scene ActiveScene { get; private set; }

        /// <summary>True from Start until Application.Quit ends the host's loop.</summary>
        public static bool IsRunning { get; private set; }

        /// <summary>Begins a run with this build list (index 0 first) and builds scene 0 now.</summary>
        public static void Start(params (string name, Action build)[] scenes)
        {
            buildList = scenes;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            IsRunning = true;
            Load(0);
            LoadPending();
        }

        /// <summary>One frame: a pending scene, Start, a physics step, Update, then the due Invokes.</summary>
        public static void Step(float seconds)
        {
            LoadPending();
            foreach (var behaviour in Behaviours())
                if (Live(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            if (Time.timeScale != 0) PhysicsStep();
            foreach (var behaviour in Behaviours())
                if (Live(behaviour) && behaviour.started) Call(behaviour, "Update");
            Timer next;
            while ((next = timers.Where(t => t.due <= clock).OrderBy(t => t.due).FirstOrDefault()) != null)
            {
                timers.Remove(next);
                if (next.target && !Call(next.target, next.method))
                    Debug.Log($"Trying to Invoke method: {next.target.GetType().Name}.{next.method} couldn't be called.");
            }
        }

        /// <summary>Steps frames of FrameSeconds for that many unscaled seconds, or until the host quits.</summary>
        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Ceiling(seconds / FrameSeconds) && IsRunning; frame++) Step(FrameSeconds);
        }

        public static void BeginContact(GameObject a, GameObject b) => contacts.Add(new Contact { a = a, b = b });

        public static void EndContact(GameObject a, GameObject b)
        {
            foreach (var contact in contacts)
                if ((contact.a == a && contact.b == b) || (contact.a == b && contact.b == a)) contact.ended = true;
        }

        internal static void Quit() => IsRunning = false;

        internal static void Load(int buildIndex) => pendingScene = buildIndex;

        internal static void Add(GameObject go) => objects.Add(go);

        internal static void Remove(GameObject go)
        {
            objects.Remove(go);
            foreach (var component in go.components) component.destroyed = true;
        }

        internal static T Find<T>() where T : Object =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        /// <summary>Each call is its own timer; timers due together run by due time, then in order of scheduling.</summary>
        internal static void Schedule(MonoBehaviour target, string method, float time) =>
            timers.Add(new Timer { target = target, method = method, due = clock + time });

        static void LoadPending()
        {
            if (pendingScene < 0) return;
            foreach (var go in objects.ToList()) Object.Destroy(go);
            timers.Clear();
            contacts.Clear();
            ActiveScene = new Scene { name = buildList[pendingScene].name, buildIndex = pendingScene };
            var build = buildList[pendingScene].build;
            pendingScene = -1;
            build?.Invoke();
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeSelf;

        static bool Counts(GameObject go) => go && go.activeSelf && go.GetComponent<Collider>() is { enabled: true };

        /// <summary>
        /// A contact counts while both objects are active and both colliders enabled: Enter on the
        /// first step that it counts, Stay on each later one, Exit when the host ends it while it counts.
        /// </summary>
        static void PhysicsStep()
        {
            foreach (var contact in contacts.ToList())
            {
                bool live = Counts(contact.a) && Counts(contact.b), counts = live && !contact.ended;
                string message = counts ? (contact.counting ? "OnTriggerStay" : "OnTriggerEnter")
                    : live && contact.counting ? "OnTriggerExit" : null;
                contact.counting = counts;
                if (contact.ended) contacts.Remove(contact);
                if (message == null) continue;
                Send(contact.a, message, contact.b.GetComponent<Collider>());
                Send(contact.b, message, contact.a.GetComponent<Collider>());
            }
        }

        /// <summary>Goes to every MonoBehaviour on the object, enabled or not.</summary>
        static void Send(GameObject go, string message, Collider other)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, message, other);
        }

        static bool Call(MonoBehaviour target, string method, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            MethodInfo found = null;
            for (var type = target.GetType(); type != null && found == null; type = type.BaseType) found = type.GetMethod(method, flags);
            if (found == null) return false;
            try
            {
                found.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}
