// Stand-in for the Unity engine: the player loop. EngineLoop is stand-in only: the host and tests run frames with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class EngineLoop {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// A frame here runs Start, Update, coroutines and LateUpdate only, while Unity's player
        /// loop also sends FixedUpdate and OnGUI, which this loop never calls.
        /// </summary>
        public static void RunFrame(float deltaTime) {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var c in Live().ToList()) {
                if (!c.live || c.started) continue;
                c.started = true;
                if (Send(c, "Start") is IEnumerator e && !c.dying) ((MonoBehaviour)c).StartCoroutine(e);
            }
            Each("Update");
            foreach (var co in coroutines.ToList()) {
                if (co.owner.dying || !co.owner.go.activeInHierarchy) co.done = true;
                else if (!co.done && co.Ready) co.Advance();
            }
            coroutines.RemoveAll(co => co.done);
            Each("LateUpdate");
        }

        public static void SendApplicationPause(bool paused) {
            foreach (var c in Live().ToList())
                if (c.live) Send(c, "OnApplicationPause", paused);
        }

        public static void Reset() {
            Application.Defaults();
            foreach (var g in objects.ToList()) Object.Destroy(g);
            objects.Clear();
            coroutines.Clear();
            frame = 0;
            Time.time = Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            Screen.Defaults();
            Input.Defaults();
            TouchScreenKeyboard.Defaults();
        }

        internal static IEnumerable<Component> Live() {
            foreach (var g in objects)
                if (g.activeInHierarchy)
                    foreach (var c in g.comps) yield return c;
        }

        static void Each(string message) {
            foreach (var c in Live().ToList())
                if (c.live && c.started) Send(c, message);
        }

        // Calls a script's message method (private ones too) as the engine does; an exception is logged, not thrown.
        internal static object Send(Component c, string message, params object[] args) {
            var t = c.GetType();
            if (!methods.TryGetValue((t, message), out var m)) {
                var types = args.Select(a => a.GetType()).ToArray();
                for (var b = t; m == null && b != typeof(Component); b = b.BaseType)
                    m = b.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                methods[(t, message)] = m;
            }
            try {
                return m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            } catch (Exception e) {
                Debug.LogException(e);
                return null;
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine) {
            if (!owner.go.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            c.Advance();
            return c;
        }

        internal static void StopCoroutines(Component owner) {
            foreach (var c in coroutines)
                if (ReferenceEquals(c.owner, owner)) c.done = true;
        }
    }
}
