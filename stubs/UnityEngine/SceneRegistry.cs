// Part of the Unity engine stand-in: loaded scenes, the builders the host registered, and scene loads in progress.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class SceneRegistry
    {
        internal const int DontDestroyHandle = -1;
        private const int FirstHandle = 1;

        private static readonly Dictionary<int, string> s_names = new Dictionary<int, string>();
        private static readonly Dictionary<string, Action> s_builders = new Dictionary<string, Action>();
        private static readonly List<(string name, AsyncOperation op, int stage)> s_loads = new List<(string, AsyncOperation, int)>();
        private static readonly List<(AsyncOperation op, int frame)> s_unloads = new List<(AsyncOperation, int)>();
        private static int s_nextHandle;
        private static int s_loadingHandle;

        static SceneRegistry() => Clear();

        internal static int activeHandle { get; private set; }

        // Objects made by a scene builder belong to that scene, others to the active one.
        internal static int NewObjectHandle => s_loadingHandle != 0 ? s_loadingHandle : activeHandle;

        internal static string NameOf(int handle) => s_names.TryGetValue(handle, out string name) ? name : null;

        internal static void Register(string name, Action build) => s_builders[name] = build;

        internal static AsyncOperation RequestLoad(string name)
        {
            if (name == null || !s_builders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation();
            s_loads.Add((name, op, 0));
            return op;
        }

        /// <summary>
        /// Nothing is unloaded here. The operation only completes at the end of the next frame,
        /// unlike Unity's Resources.UnloadUnusedAssets.
        /// </summary>
        internal static AsyncOperation RequestUnloadAssets()
        {
            var op = new AsyncOperation();
            s_unloads.Add((op, Time.frameCount + 1));
            return op;
        }

        // End of frame: the first pending load goes 0.5, 0.9, then activates on the third frame.
        internal static void Advance()
        {
            for (int i = s_unloads.Count - 1; i >= 0; i--)
            {
                if (Time.frameCount >= s_unloads[i].frame)
                {
                    s_unloads[i].op.progress = 1f;
                    s_unloads[i].op.isDone = true;
                    s_unloads.RemoveAt(i);
                }
            }
            if (s_loads.Count == 0)
                return;
            (string name, AsyncOperation op, int stage) = s_loads[0];
            if (stage < 2)
            {
                op.progress = stage == 0 ? 0.5f : 0.9f;
                s_loads[0] = (name, op, stage + 1);
                return;
            }
            s_loads.RemoveAt(0);
            Activate(name);
            op.progress = 1f;
            op.isDone = true;
        }

        private static void Activate(string name)
        {
            foreach (GameObject go in Lifecycle.gameObjects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null && go.sceneHandle != DontDestroyHandle)
                    Lifecycle.Destroy(go, true);
            }
            s_names.Remove(activeHandle);
            int handle = ++s_nextHandle;
            s_names[handle] = name;
            activeHandle = handle;
            s_loadingHandle = handle;
            Lifecycle.deferAwake = true;
            try
            {
                s_builders[name]();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                Lifecycle.deferAwake = false;
                s_loadingHandle = 0;
            }
            Lifecycle.AwakeDeferred();
            SceneManager.RaiseSceneLoaded(new Scene(handle), LoadSceneMode.Single);
        }

        internal static void Clear()
        {
            s_names.Clear();
            s_builders.Clear();
            s_loads.Clear();
            s_unloads.Clear();
            s_names[DontDestroyHandle] = "DontDestroyOnLoad";
            s_names[FirstHandle] = "Untitled";
            s_nextHandle = FirstHandle;
            activeHandle = FirstHandle;
            s_loadingHandle = 0;
        }
    }
}
