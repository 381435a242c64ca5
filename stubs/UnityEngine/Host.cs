// Stand-in for the Unity engine (not the engine): the frame, time, input and scenes, run by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> world = new();
        internal static List<(Object obj, float due)> destroys = new();
        static List<(MonoBehaviour owner, IEnumerator routine, float due, int frame)> routines = new();
        internal static float clock;
        static float steps;
        static int frames;

        /// <summary>One frame of 1/60 s, in the order that ENGINE.md gives.</summary>
        public static void Frame()
        {
            frames++;
            Time.unscaledDeltaTime = 1 / 60f;
            float frame = Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            clock += frame;
            Input.Step();
            foreach (var m in Scripts().Where(m => !m.started && m.enabled && m.gameObject.activeInHierarchy))
            {
                m.started = true;
                Send(m, "Start");
            }
            for (steps += frame; steps >= Time.fixedDeltaTime - 1e-6f; steps -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics2D.Step();
            }
            Time.deltaTime = frame;
            Each("Update");
            foreach (var r in routines.ToList().Where(r => r.frame < frames && clock >= r.due - 1e-4f))
            {
                routines.Remove(r);
                if (!r.owner.destroyed) Run(r.owner, r.routine);
            }
            foreach (var d in destroys.ToList().Where(d => clock >= d.due - 1e-4f))
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
        }

        /// <summary>An empty world, with time and input as new.</summary>
        public static void Reset()
        {
            world.Clear();
            destroys.Clear();
            routines.Clear();
            clock = steps = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            Input.Reset();
            Physics2D.touching.Clear();
            SceneManagement.SceneManager.loaded.Clear();
        }

        static List<MonoBehaviour> Scripts() => world.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string message)
        {
            foreach (var m in Scripts())
            {
                if (m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Send(m, message);
            }
        }

        internal static void Send(MonoBehaviour m, string message, object argument = null)
        {
            var method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(m, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void Awake(MonoBehaviour m)
        {
            m.awoken = true;
            Send(m, "Awake");
        }

        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (var m in g.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList()) Awake(m);
            foreach (var child in g.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext()) routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frames));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
                foreach (var c in g.components.ToList()) Kill(c);
                g.transform.parent?.children.Remove(g.transform);
                world.Remove(g);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour m && m.awoken) Send(m, "OnDestroy");
            }
            o.destroyed = true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, unscaledDeltaTime, fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { W, A, D, P, R, Space, LeftArrow, RightArrow, Mouse0, Mouse1 }

    public static class Input
    {
        /// <summary>Host side: the keys held now.</summary>
        public static HashSet<KeyCode> held = new();
        public static Vector3 mousePosition;
        static HashSet<KeyCode> now = new(), last = new();
        static float axis;

        internal static void Step()
        {
            last = now;
            now = new HashSet<KeyCode>(held);
            float raw = GetAxisRaw("Horizontal"), most = 3 * Time.unscaledDeltaTime;
            if (axis * raw < 0) axis = 0;
            axis += Mathf.Clamp(raw - axis, -most, most);
        }

        internal static void Reset()
        {
            held.Clear();
            now.Clear();
            last.Clear();
            axis = 0;
            mousePosition = new Vector3(0, 0, 0);
        }

        public static bool GetKey(KeyCode key) => now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !last.Contains(key);
        public static bool GetKeyUp(KeyCode key) => last.Contains(key) && !now.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        /// <summary>
        /// Both axis methods ignore axisName and return the horizontal key axis for any name; Unity
        /// reads the named axis from its input settings and throws for a name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axis;

        public static float GetAxisRaw(string axisName) =>
            (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>Host side: the scene builders by build index, and the indexes loaded.</summary>
        public static Action[] builders;
        public static List<int> loaded = new();

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in Host.world) Object.Destroy(g);
                loaded.Clear();
            }
            loaded.Add(sceneBuildIndex);
            // The new scene is built at once here, while Unity completes LoadScene on the next
            // frame; the old objects stay in the world until the Destroy calls above come due at
            // the end of the next Frame.
            builders[sceneBuildIndex]();
        }
    }
}
