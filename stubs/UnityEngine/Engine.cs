// Stand-in for the Unity engine (it can't be had here): the player loop, and the little that host/
// needs to drive it: register a scene builder by name, load a scene, run one frame of a given length,
// press a key, and read what was played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
        }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static bool building;
        static double now;

        internal static readonly List<string> buildOrder = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string pendingLevel;

        /// <summary>
        /// Names of the clips played since the host last cleared it.
        /// </summary>
        public static readonly List<string> played = new List<string>();
        public static bool quit { get; set; }
        public static string level { get; private set; }

        /// <summary>
        /// Scenes take build indices in the order they are registered.
        /// </summary>
        public static void Register(string name, Action build)
        {
            if (!builders.ContainsKey(name)) buildOrder.Add(name);
            builders[name] = build;
        }

        /// <summary>
        /// Drops the scene on screen, builds the named one with every field wired, then wakes each
        /// component in the order added.
        /// </summary>
        public static void Load(string name)
        {
            foreach (GameObject go in objects.ToArray()) Unlist(go, true);
            routines.Clear();
            destroyQueue.Clear();
            level = name;
            building = true;
            builders[name]();
            building = false;
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) Awake(behaviour);
        }

        /// <summary>
        /// Takes an object built as a prefab out of the scene: it is only there to be copied.
        /// </summary>
        public static void Prefab(GameObject root)
        {
            Unlist(root, false);
        }

        /// <summary>
        /// The key is down for the next frame only.
        /// </summary>
        public static void Press(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>
        /// Start for new components, Update, coroutines, LateUpdate; then the destroyed objects go
        /// and a scene asked for is loaded.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            now += seconds;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.started) continue;
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Live()) Call(behaviour, "Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed) routines.Remove(routine);
                else if (now + 1e-4 >= routine.resumeAt) Step(routine);
            }
            foreach (MonoBehaviour behaviour in Live()) Call(behaviour, "LateUpdate");
            keysDown = new HashSet<KeyCode>();
            foreach (Object gone in destroyQueue.ToArray())
            {
                if (gone is GameObject) Unlist((GameObject)gone, true);
                else Remove((Component)gone);
            }
            destroyQueue.Clear();
            if (pendingLevel != null)
            {
                string next = pendingLevel;
                pendingLevel = null;
                Load(next);
            }
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            if (!building) Call(behaviour, "Awake");
        }

        /// <summary>
        /// Runs to the first yield; a WaitForSeconds resumes it after that much game time.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext()) return;
            var wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = now + (wait == null ? 0 : wait.seconds);
            routines.Add(routine);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy) yield return behaviour;
            }
        }

        static void Call(MonoBehaviour behaviour, string name)
        {
            Type type = behaviour.GetType();
            MethodInfo method;
            if (!methods.TryGetValue((type, name), out method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, name)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                // As the engine does, a script's fault is logged and the frame goes on.
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static void Unlist(GameObject go, bool destroy)
        {
            if (destroy) go.transform.parent = null;
            foreach (Transform child in go.transform) Unlist(child.gameObject, destroy);
            objects.Remove(go);
            go.destroyed = destroy;
            foreach (Component component in go.components.ToArray())
            {
                if (destroy) component.destroyed = true;
                if (component is MonoBehaviour) behaviours.Remove((MonoBehaviour)component);
            }
        }

        static void Remove(Component component)
        {
            component.gameObject.components.Remove(component);
            component.destroyed = true;
            if (component is MonoBehaviour) behaviours.Remove((MonoBehaviour)component);
        }
    }
}
