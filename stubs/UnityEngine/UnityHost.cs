// Host-side driver for the Unity engine stand-in (not Unity API): plays the engine loop, loads registered scenes, sends pointer input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class UnityHost
    {
        private static readonly List<string> s_errors = new List<string>();
        private static readonly List<string> s_logs = new List<string>();
        private static readonly Dictionary<string, Object> s_resources = new Dictionary<string, Object>();
        private static readonly HostSynchronizationContext s_context = new HostSynchronizationContext();
        private static string s_persistentDataPath = Folder(Path.Combine(Path.GetTempPath(), "unity-host", "persistent"));
        private static string s_streamingAssetsPath = Path.Combine(Path.GetTempPath(), "unity-host", "streaming");
        private static float s_fixedAccumulator;

        public static IReadOnlyList<string> errors => s_errors;
        public static IReadOnlyList<string> logs => s_logs;
        public static List<string> openedUrls { get; } = new List<string>();

        // Application.persistentDataPath; created when set, as Unity guarantees it exists.
        public static string persistentDataPath
        {
            get => s_persistentDataPath;
            set => s_persistentDataPath = Folder(value);
        }

        public static string streamingAssetsPath
        {
            get => s_streamingAssetsPath;
            set => s_streamingAssetsPath = value;
        }

        internal static HostSynchronizationContext context => s_context;

        public static void Reset()
        {
            Install();
            foreach (GameObject go in Lifecycle.gameObjects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null)
                    Lifecycle.Destroy(go, true);
            }
            Lifecycle.Clear();
            Coroutines.Clear();
            SceneRegistry.Clear();
            SceneManager.ClearHandlers();
            s_context.Clear();
            s_resources.Clear();
            PlayerPrefs.Clear();
            Time.deltaTime = Time.time = 0f;
            Time.frameCount = 0;
            Time.fixedDeltaTime = 0.02f;
            Application.targetFrameRate = -1;
            s_fixedAccumulator = 0f;
            lock (s_logs)
            {
                s_errors.Clear();
                s_logs.Clear();
            }
            openedUrls.Clear();
        }

        public static void RegisterScene(string name, Action build) => SceneRegistry.Register(name, build);

        public static void RegisterResource(string path, Object asset) => s_resources[path] = asset;

        internal static Object FindResource(string path) => s_resources.TryGetValue(path, out Object asset) ? asset : null;

        public static void LoadScene(string name)
        {
            Install();
            AsyncOperation op = SceneManager.LoadSceneAsync(name) ?? throw new ArgumentException("No scene registered as " + name);
            while (!op.isDone)
                Frame();
        }

        // One engine frame: time, Start, FixedUpdate, Update, coroutines, posted continuations,
        // LateUpdate, end of frame, pending destroys, scene loads.
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Install();
            Lifecycle.inFrame = true;
            try
            {
                Time.frameCount++;
                Time.deltaTime = deltaTime;
                Time.time += Time.deltaTime;
                Lifecycle.RunStarts();
                s_fixedAccumulator += Time.deltaTime;
                float frameDelta = Time.deltaTime;
                // Unity caps Time.deltaTime, and with it a frame's fixed steps, at
                // Time.maximumDeltaTime. Nothing caps them here, so Frame(1f) with fixedDeltaTime
                // 0.02 gives some 50 FixedUpdate calls, and Time.time grows by the full second.
                while (s_fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
                {
                    s_fixedAccumulator -= Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    Update(1);
                }
                Time.deltaTime = frameDelta;
                Lifecycle.RunStarts();
                Update(0);
                Coroutines.Step(false);
                s_context.Drain();
                Update(2);
                Coroutines.Step(true);
                Lifecycle.DestroyPending();
                SceneRegistry.Advance();
                Lifecycle.DestroyPending();
            }
            finally
            {
                Lifecycle.inFrame = false;
            }
        }

        private static void Update(int kind)
        {
            List<MonoBehaviour> list = Lifecycle.behaviours;
            for (int i = 0; i < list.Count; i++)
            {
                MonoBehaviour mb = list[i];
                if (!mb.started || !mb.enableCalled || mb.destroyed)
                    continue;
                Action call = kind == 0 ? mb.updateCall : kind == 1 ? mb.fixedUpdateCall : mb.lateUpdateCall;
                if (call != null)
                    Lifecycle.Call(call);
            }
        }

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            int frames = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
            for (int i = 0; i < frames; i++)
                Frame(deltaTime);
        }

        public static bool RunUntil(Func<bool> condition, float maxSeconds = 30f, float deltaTime = 1f / 60f)
        {
            Install();
            for (float t = 0f; !condition(); t += deltaTime)
            {
                if (t >= maxSeconds)
                    return false;
                Frame(deltaTime);
            }
            return true;
        }

        // Pointer down and click on the active GameObject of that name.
        public static void Click(string gameObjectName)
        {
            // Unlike Unity's input module, no raycast picks the target. The object is found by
            // name even if it is covered or has no graphic, and no pointer-up event comes between
            // down and click, where Unity sends pointer-up before the click.
            Install();
            GameObject target = FindTarget(gameObjectName);
            if (!PointerEnabled())
                return;
            var data = new PointerEventData(EventSystem.current) { position = ScreenPoint(target) };
            Execute<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            Execute<IPointerClickHandler>(target, h => h.OnPointerClick(data));
        }

        // Pointer down and begin drag, then one frame and one drag event per step, then end drag.
        public static void Drag(string gameObjectName, Vector2 screenDelta, int steps = 10)
        {
            // Unity begins a drag only once the pointer passes the EventSystem's drag threshold,
            // and it sends pointer-up and drop on release. Here begin-drag comes at once, and
            // neither pointer-up nor drop is sent.
            Install();
            GameObject target = FindTarget(gameObjectName);
            if (!PointerEnabled())
                return;
            steps = Math.Max(1, steps);
            var data = new PointerEventData(EventSystem.current) { position = ScreenPoint(target) };
            Execute<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            Execute<IBeginDragHandler>(target, h => h.OnBeginDrag(data));
            for (int i = 0; i < steps; i++)
            {
                Frame();
                data.position += screenDelta / steps;
                Execute<IDragHandler>(target, h => h.OnDrag(data));
            }
            Execute<IEndDragHandler>(target, h => h.OnEndDrag(data));
        }

        private static GameObject FindTarget(string name)
        {
            return GameObject.Find(name) ?? throw new InvalidOperationException("No active GameObject named '" + name + "'.");
        }

        private static bool PointerEnabled()
        {
            EventSystem current = EventSystem.current;
            return current != null && current.isActiveAndEnabled;
        }

        private static Vector2 ScreenPoint(GameObject target)
        {
            Camera camera = Camera.main;
            Vector2 point = camera != null
                ? (Vector2)camera.WorldToScreenPoint(target.transform.position)
                : new Vector2(Screen.width / 2f, Screen.height / 2f);
            return point;
        }

        // The first object up the parents with an active handler gets the event, as Unity's ExecuteEvents does.
        private static void Execute<T>(GameObject target, Action<T> send) where T : class
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                bool handled = false;
                foreach (Component c in t.gameObject.components.ToArray())
                {
                    if (c is T handler && !c.destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled))
                    {
                        handled = true;
                        Lifecycle.Call(() => send(handler));
                    }
                }
                if (handled)
                    return;
            }
        }

        internal static void AddLog(string line)
        {
            lock (s_logs)
                s_logs.Add(line);
        }

        internal static void AddError(string line)
        {
            lock (s_logs)
                s_errors.Add(line);
            Console.Error.WriteLine(line);
        }

        private static void Install()
        {
            if (SynchronizationContext.Current != s_context)
                SynchronizationContext.SetSynchronizationContext(s_context);
        }

        private static string Folder(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
