// Stand-in for the engine's player loop, which the real engine runs itself: the example and the
// tests drive it here. Frames are a fixed 0.05 s of game time. A frame runs Awake, Main and Start of
// new components, Update, animation and physics steps, due Invokes and coroutines, OnGUI, due
// delayed Destroys, then a scene load asked for during the frame. Printed events go to OnEvent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.05f;
        /// <summary>Scene builders, by build index.</summary>
        public static Action[] Scenes = new Action[0];
        public static Action<string> OnEvent = Console.WriteLine;
        public static readonly List<string> Events = new List<string>();
        /// <summary>What the last frame's OnGUI drew: kind, rect and text, texture or style.</summary>
        public static List<string> Drawn = new List<string>();
        public static bool Quit;

        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<(MonoBehaviour b, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int levelToLoad = -1, frame;
        internal static List<string> gui = new List<string>();
        /// <summary>Keys held, with their frames left; keysDown holds those on their first frame.</summary>
        internal static readonly Dictionary<KeyCode, int> keys = new Dictionary<KeyCode, int>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly List<(Vector2 screen, int frames)> touches = new List<(Vector2, int)>();
        internal static Vector2? click;

        /// <summary>Clears the engine (objects, time, input, statics of its own) and points PlayerPrefs at a file.</summary>
        public static void Reset(string prefsPath)
        {
            ClearScene();
            keys.Clear(); keysDown.Clear(); touches.Clear(); Events.Clear(); Drawn = new List<string>();
            click = null; levelToLoad = -1; Quit = false;
            Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
            AudioListener.volume = 1; AudioListener.pause = false;
            Input.mousePosition = Vector3.zero;
            Application.loadedLevel = 0;
            PlayerPrefs.Open(prefsPath);
        }

        public static void Print(string message)
        {
            Events.Add(message);
            OnEvent?.Invoke(message);
        }

        /// <summary>Builds scene n at once (the start of the program).</summary>
        public static void Load(int n)
        {
            ClearScene();
            Application.loadedLevel = n;
            Print("scene " + n + " loaded");
            Scenes[n]();
        }

        static void ClearScene()
        {
            all.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); touching.Clear();
        }

        internal static void LoadLater(int n) => levelToLoad = n;

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !Quit; i++) Frame();
        }
        public static void Wait(float seconds) => Frames(Math.Max(1, (int)Math.Round(seconds / Step)));

        /// <summary>A key held for the given frames, which it runs; it is down on the first.</summary>
        public static void Key(KeyCode key, int frames = 1)
        {
            keys[key] = Math.Max(1, frames);
            keysDown.Add(key);
            Frames(Math.Max(1, frames));
        }

        /// <summary>A touch at GUI point x, y (y down) held for the given frames, which it runs; its last frame clicks.</summary>
        public static void Tap(float x, float y, int frames = 1)
        {
            touches.Add((new Vector2(x, Screen.height - y), Math.Max(1, frames)));
            Frames(Math.Max(1, frames));
        }

        /// <summary>Makes an object and its children a prefab: outside the scene, only copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            all.Remove(go);
            foreach (Transform child in go.transform) Prefab(child.gameObject);
            return go;
        }

        internal static void Register(GameObject go) => all.Add(go);
        /// <summary>Every object of the scene, inactive ones too.</summary>
        public static IEnumerable<GameObject> Objects() => all.Where(g => !g.destroyed).ToList();
        internal static IEnumerable<GameObject> SceneObjects() => all.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        static IEnumerable<T> Active<T>() where T : Component
            => SceneObjects().SelectMany(g => g.components.OfType<T>()).ToList();

        internal static void AddInvoke(MonoBehaviour b, string method, float delay) => invokes.Add((b, method, Time.time + delay));

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Fail(co.owner, "coroutine", e); more = false; }
            if (!more) { coroutines.Remove(co); return; }
            co.wakeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            co.frame = frame;
        }

        internal static void ScheduleDestroy(Object obj, float delay) => destroys.Add((obj, Time.time + delay));

        static void Fail(Object where, string what, Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Print($"exception in {where?.GetType().Name}.{what}: {e.GetType().Name}: {e.Message}");
        }

        static void Send(MonoBehaviour b, string method, object arg = null)
        {
            try { b.Call(method, arg); }
            catch (Exception e) { Fail(b, method, e); }
        }

        static void Frame()
        {
            frame++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            var touch = touches.FirstOrDefault();
            if (touches.Count > 0)
            {
                Input.mousePosition = touch.screen;
                if (touch.frames == 1) click = new Vector2(touch.screen.x, Screen.height - touch.screen.y);
            }

            // Awake and Main for new components, then Start; those started may make more.
            for (bool again = true; again;)
            {
                again = false;
                foreach (var b in Active<MonoBehaviour>())
                {
                    if (!b.awoken) { b.awoken = true; Send(b, "Awake"); Send(b, "Main"); again = true; }
                }
                foreach (var b in Active<MonoBehaviour>())
                {
                    if (b.enabled && !b.started && !b.destroyed) { b.started = true; Send(b, "Start"); again = true; }
                }
            }
            // A behaviour that an earlier one in the frame switched off or destroyed is skipped.
            bool Live(MonoBehaviour b) => b.enabled && b.started && !b.destroyed && b.gameObject.activeInHierarchy;
            foreach (var b in Active<MonoBehaviour>())
                if (Live(b)) Send(b, "Update");

            foreach (var a in Active<Animation>()) if (a.enabled) a.Step(Time.deltaTime);
            Physics.Step(Time.deltaTime, Active<Collider>().Where(c => c.enabled).ToList(), Active<Rigidbody>(), touching);

            foreach (var inv in invokes.Where(i => i.at <= Time.time + 1e-5f).ToList())
            {
                invokes.Remove(inv);
                if (!inv.b.destroyed && !inv.b.gameObject.destroyed) Send(inv.b, inv.method);
            }
            foreach (var co in coroutines.ToList())
            {
                if (co.owner.destroyed || co.owner.gameObject.destroyed) { coroutines.Remove(co); continue; }
                if (co.frame < frame && co.wakeAt <= Time.time + 1e-5f && co.owner.gameObject.activeInHierarchy) Advance(co);
            }

            gui = new List<string>();
            foreach (var b in Active<MonoBehaviour>())
                if (Live(b)) Send(b, "OnGUI");
            Drawn = gui;
            click = null;

            foreach (var d in destroys.Where(d => d.at <= Time.time + 1e-5f).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }

            keysDown.Clear();
            foreach (var key in keys.Keys.ToList())
                if (keys[key] <= 1) keys.Remove(key);
                else keys[key]--;
            for (int i = touches.Count - 1; i >= 0; i--)
                if (touches[i].frames <= 1) touches.RemoveAt(i);
                else touches[i] = (touches[i].screen, touches[i].frames - 1);

            if (levelToLoad >= 0)
            {
                int n = levelToLoad;
                levelToLoad = -1;
                Load(n);
            }
        }

        static void Remove(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) Remove(child.gameObject);
                foreach (var c in go.components) c.destroyed = true;
                go.transform.parent?.Children.Remove(go.transform);
                all.Remove(go);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }
    }
}
