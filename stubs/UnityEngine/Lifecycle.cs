// Part of the Unity engine stand-in: object registry, Awake/OnEnable/OnDisable/OnDestroy and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        // Awoken scripts, in Awake order; the frame loop walks this list.
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        private static readonly List<Object> s_pendingDestroy = new List<Object>();
        private static readonly Predicate<MonoBehaviour> s_isDestroyed = mb => mb.destroyed;
        private static bool s_removed;

        // While a scene builder runs, scripts get no Awake/OnEnable yet.
        internal static bool deferAwake;
        internal static bool inFrame;

        internal static void Send(Object target, MethodInfo method)
        {
            if (method == null)
                return;
            try
            {
                // The return value is dropped, so a Start declared as an IEnumerator never runs
                // its body here, whereas Unity runs such a Start as a coroutine.
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal static void Call(Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Refresh(GameObject go)
        {
            for (int i = 0; i < go.components.Count; i++)
            {
                if (go.components[i] is MonoBehaviour mb)
                    RefreshBehaviour(mb);
            }
            Transform[] children = go.transform.children.ToArray();
            foreach (Transform child in children)
            {
                if (!child.destroyed)
                    Refresh(child.gameObject);
            }
        }

        internal static void RefreshBehaviour(MonoBehaviour mb)
        {
            if (mb.destroyed)
                return;
            bool active = mb.gameObject.activeInHierarchy;
            if (!active)
                Coroutines.StopAll(mb);
            if (active && !mb.awoken)
            {
                if (deferAwake)
                    return;
                mb.awoken = true;
                Messages m = mb.messages;
                mb.updateCall = m.update?.CreateDelegate<Action>(mb);
                mb.fixedUpdateCall = m.fixedUpdate?.CreateDelegate<Action>(mb);
                mb.lateUpdateCall = m.lateUpdate?.CreateDelegate<Action>(mb);
                behaviours.Add(mb);
                Send(mb, m.awake);
                if (mb.destroyed)
                    return;
                active = mb.gameObject.activeInHierarchy;
            }
            bool shouldEnable = active && mb.awoken && mb.enabled;
            if (shouldEnable && !mb.enableCalled)
            {
                mb.enableCalled = true;
                if (!mb.started)
                    startQueue.Add(mb);
                Send(mb, mb.messages.onEnable);
            }
            else if (!shouldEnable && mb.enableCalled)
            {
                mb.enableCalled = false;
                Send(mb, mb.messages.onDisable);
            }
        }

        // Awake then OnEnable for every active script still waiting, by [DefaultExecutionOrder] then creation.
        internal static void AwakeDeferred()
        {
            var waiting = new List<MonoBehaviour>();
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb && !mb.awoken)
                        waiting.Add(mb);
                }
            }
            waiting.Sort((a, b) => a.messages.order != b.messages.order ? a.messages.order.CompareTo(b.messages.order) : a.instanceId.CompareTo(b.instanceId));
            foreach (MonoBehaviour mb in waiting)
                RefreshBehaviour(mb);
        }

        internal static void RunStarts()
        {
            for (int i = 0; i < startQueue.Count; i++)
            {
                MonoBehaviour mb = startQueue[i];
                if (mb.started || mb.destroyed || !mb.enableCalled)
                    continue;
                mb.started = true;
                Send(mb, mb.messages.start);
            }
            startQueue.Clear();
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            if (!Object.IsAlive(obj))
                return;
            if (!immediate && inFrame)
            {
                if (!s_pendingDestroy.Contains(obj))
                    s_pendingDestroy.Add(obj);
                return;
            }
            if (obj is GameObject go)
            {
                DisableTree(go);
                DestroyTree(go);
                go.transform.Detach();
            }
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                    DestroyBehaviour(mb);
                c.destroyed = true;
                c.gameObject?.components.Remove(c);
            }
            else
                obj.destroyed = true;
        }

        internal static void DestroyPending()
        {
            for (int i = 0; i < s_pendingDestroy.Count; i++)
                Destroy(s_pendingDestroy[i], true);
            s_pendingDestroy.Clear();
            if (s_removed)
            {
                behaviours.RemoveAll(s_isDestroyed);
                s_removed = false;
            }
        }

        internal static void Clear()
        {
            gameObjects.Clear();
            behaviours.Clear();
            startQueue.Clear();
            s_pendingDestroy.Clear();
            deferAwake = false;
            inFrame = false;
        }

        private static void DisableTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.enableCalled)
                {
                    mb.enableCalled = false;
                    Send(mb, mb.messages.onDisable);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                DisableTree(child.gameObject);
        }

        private static void DestroyTree(GameObject go)
        {
            if (go.destroyed)
                return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                    DestroyBehaviour(mb);
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToArray())
                DestroyTree(child.gameObject);
            go.destroyed = true;
            gameObjects.Remove(go);
        }

        private static void DestroyBehaviour(MonoBehaviour mb)
        {
            if (mb.enableCalled)
            {
                mb.enableCalled = false;
                Send(mb, mb.messages.onDisable);
            }
            if (mb.awoken && !mb.destroyed)
            {
                mb.destroyed = true;
                s_removed = true;
                Send(mb, mb.messages.onDestroy);
            }
            mb.destroyed = true;
        }
    }
}
