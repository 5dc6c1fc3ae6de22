// Stand-in for the host side of Unity's player: it keeps the loaded scene's objects, calls the
// scripts' Awake, OnEnable, Start, FixedUpdate, Update and OnDisable as Unity does, runs
// InvokeRepeating, advances Time, loads a scene at the end of the frame and feeds the frame a
// touch or a key. It also holds the log that the other stand-ins write to.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public float next, rate;
        }

        public const float frameStep = 0.02f;

        // Builds a scene by name: creates its objects and sets their fields.
        public static Action<string> sceneBuilder;
        public static string sceneName;
        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> log = new List<string>();
        public static bool quitRequested;

        internal static GameObject touched;
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<Invoke> invokes = new List<Invoke>();
        static List<Action> laterActions = new List<Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool live;

        internal static void write(string line) { log.Add(line); }

        internal static void register(GameObject gameObject) { objects.Add(gameObject); }

        internal static void register(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            if (live && behaviour.gameObject.activeInHierarchy) enable(behaviour);
        }

        internal static void loadScene(string name) { pendingScene = name; }

        // Runs an action on a later frame, as a closing ad reports back after it was shown.
        internal static void later(Action action) { laterActions.Add(action); }

        internal static void invokeRepeating(MonoBehaviour target, string method, float time, float rate)
        {
            invokes.Add(new Invoke { target = target, method = method, next = Time.time + time, rate = rate });
        }

        // Builds the scene at once, then wakes and enables what is active in it.
        public static void openScene(string name)
        {
            // The old scene's behaviours get OnDisable here but never OnDestroy, which Unity calls
            // on each of them when a scene is unloaded.
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) disable(behaviour);
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            live = false;
            sceneName = name;
            sceneBuilder(name);
            live = true;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.gameObject.activeInHierarchy) enable(behaviour);
            }
        }

        public static void frame()
        {
            Time.deltaTime = frameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Action> due = laterActions;
            laterActions = new List<Action>();
            MonoBehaviour[] current = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in current)
            {
                if (behaviour.enabledNow && !behaviour.started)
                {
                    behaviour.started = true;
                    call(behaviour, "Start");
                }
            }
            // FixedUpdate runs once per frame here whenever time runs, while Unity runs it as many
            // times as whole fixed steps fit into the frame, which can be none or several.
            if (Time.timeScale > 0f)
            {
                foreach (MonoBehaviour behaviour in current)
                {
                    if (behaviour.enabledNow) call(behaviour, "FixedUpdate");
                }
            }
            foreach (MonoBehaviour behaviour in current)
            {
                if (behaviour.enabledNow) call(behaviour, "Update");
            }
            // A repeating call waits while its object is inactive.
            foreach (Invoke invoke in invokes.ToArray())
            {
                if (invoke.target.enabledNow && Time.time >= invoke.next)
                {
                    invoke.next = Time.time + invoke.rate;
                    call(invoke.target, invoke.method);
                }
            }
            foreach (Action action in due) action();

            Input.mouseDown = false;
            if (Input.mouseUp)
            {
                Input.mouseUp = false;
                touched = null;
            }
            Input.keyDown = null;
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                write("scene: " + name);
                openScene(name);
            }
        }

        public static void touchDown(GameObject target, Vector3 screenPosition)
        {
            touched = target;
            Input.mousePosition = screenPosition;
            Input.mouseDown = true;
            Input.mouseHeld = true;
        }

        public static void touchMove(Vector3 delta) { Input.mousePosition = Input.mousePosition + delta; }

        public static void touchUp()
        {
            Input.mouseHeld = false;
            Input.mouseUp = true;
        }

        public static void pressKey(KeyCode key) { Input.keyDown = key; }

        internal static void activationChanged(GameObject gameObject, bool active)
        {
            if (!live) return;
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    if (active) enable(behaviour); else disable(behaviour);
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) activationChanged(child.gameObject, active);
            }
        }

        static void enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                call(behaviour, "Awake");
            }
            if (!behaviour.enabledNow && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.enabledNow = true;
                call(behaviour, "OnEnable");
            }
        }

        static void disable(MonoBehaviour behaviour)
        {
            if (!behaviour.enabledNow) return;
            behaviour.enabledNow = false;
            call(behaviour, "OnDisable");
        }

        // The most derived method of that name, public or not, as Unity finds it.
        static void call(MonoBehaviour behaviour, string name)
        {
            MethodInfo method;
            if (!methods.TryGetValue((behaviour.GetType(), name), out method))
            {
                for (Type type = behaviour.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    // Only parameterless methods are found, and a Start that returns IEnumerator
                    // is invoked but its body never runs, since the iterator is dropped; Unity
                    // runs such a Start as a coroutine.
                    method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(behaviour.GetType(), name)] = method;
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                // The exception leaves frame and skips the rest of that frame, whereas Unity logs
                // an exception from an event function and goes on calling the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
