// Stand-in for the Unity player loop, for the host program (not Unity's API): scenes registered by
// name, prefabs, messages sent by name, coroutines, deferred destruction and one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Func<bool>> tweens = new List<Func<bool>>();
        internal static readonly List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static string pendingScene;
        internal static bool building;
        static long frames;
        internal static double now => frames * (double)Time.deltaTime;

        /// <summary>The scene's objects, in the order they were made; prefabs are left out.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => o.inScene);

        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>Keeps the object and its children out of the scene until Object.Instantiate clones them.</summary>
        public static void MarkPrefab(GameObject prefab)
        {
            foreach (var o in objects.Where(o => o.transform.IsUnder(prefab.transform))) o.prefab = true;
        }

        /// <summary>Replaces every object with the scene that the builder makes, then wakes it.</summary>
        public static void Load(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out var build))
            {
                Console.WriteLine($"[scene] error: no scene named {sceneName}");
                return;
            }
            objects.Clear(); components.Clear(); coroutines.Clear(); tweens.Clear(); doomed.Clear();
            Physics2D.touching.Clear();
            building = true;
            build();
            building = false;
            Wake(components.ToList());
            Console.WriteLine($"[scene] {sceneName} loaded");
        }

        /// <summary>Runs one frame of Time.deltaTime with the given keys held.</summary>
        public static void Frame(params KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
            frames++;
            Send("Start");
            Send("FixedUpdate");
            Physics2D.Step();
            Send("Update");
            tweens.RemoveAll(tween => !tween());
            foreach (var c in coroutines.ToList())
                if (coroutines.Contains(c) && c.due <= now + 1e-6) c.Resume();
            foreach (var d in doomed.ToList())
                if (d.due <= now + 1e-6)
                {
                    doomed.Remove(d);
                    foreach (var o in objects.Where(o => o.transform.IsUnder(d.obj.transform))) o.destroyed = true;
                    objects.RemoveAll(o => o.destroyed);
                    components.RemoveAll(c => c.gameObject.destroyed);
                    coroutines.RemoveAll(r => r.owner.gameObject.destroyed);
                }
            if (pendingScene != null)
            {
                var sceneName = pendingScene;
                pendingScene = null;
                Load(sceneName);
            }
        }

        /// <summary>Awake (once) and OnEnable on each of the components that is live.</summary>
        internal static void Wake(IList<Component> list)
        {
            if (building) return;
            foreach (var c in list)
                if (c.Live)
                {
                    if (!c.awake) { c.awake = true; Call(c, "Awake"); }
                    Call(c, "OnEnable");
                }
        }

        /// <summary>Sends the message to every live component, after its Start if it has not had one.</summary>
        static void Send(string message)
        {
            foreach (var c in components.ToList())
                if (c.Live)
                {
                    if (!c.started) { c.started = true; Call(c, "Start"); }
                    if (message != "Start") Call(c, message);
                }
        }

        internal static void SendTo(GameObject target, string message, object arg)
        {
            foreach (var c in target.components.ToList()) if (c.Live) Call(c, message, arg);
        }

        /// <summary>Calls the method by name whatever its access; an exception is printed, as Unity logs it.</summary>
        static void Call(Component c, string message, params object[] args)
        {
            try
            {
                c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"[error] {c.GetType().Name}.{message}: {e.InnerException}");
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double due;

        internal void Resume()
        {
            if (!routine.MoveNext()) Engine.coroutines.Remove(this);
            else due = Engine.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
