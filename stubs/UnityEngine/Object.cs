// Stand-in for UnityEngine.Object (Unity engine), for running the game headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextId;

        private int _id = ++s_nextId;
        private string _name = string.Empty;
        internal bool destroyed;

        // Non-virtual, as in Unity: game code hides it with its own `name` fields.
        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => _name;
        internal virtual void SetName(string value) => _name = value ?? string.Empty;

        internal int instanceId => _id;

        public int GetInstanceID() => _id;

        internal void NewId() => _id = ++s_nextId;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => _id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal static bool IsAlive(Object o) => (object)o != null && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !IsAlive(a);
            bool bNull = !IsAlive(b);
            if (aNull || bNull)
                return aNull && bNull && ((object)a == null || (object)b == null || ReferenceEquals(a, b));
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => Cloner.Clone(original, null, true);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Cloner.Clone(original, parent, false);

        public static void Destroy(Object obj) => Lifecycle.Destroy(obj, false);

        public static void DestroyImmediate(Object obj) => Lifecycle.Destroy(obj, true);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Unity accepts only root objects here and warns about any other, but this stub takes
            // whatever object is passed and moves the root of its hierarchy into the
            // DontDestroyOnLoad scene, so a call on a child also keeps its root across loads.
            if (IsAlive(go))
                go.transform.root.gameObject.sceneHandle = SceneRegistry.DontDestroyHandle;
        }

        public static T FindObjectOfType<T>()
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : default;
        }

        // T may also be an interface.
        public static T[] FindObjectsOfType<T>()
        {
            var found = new List<T>();
            foreach (GameObject go in Lifecycle.gameObjects)
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                // As in Unity, disabled components of active objects are found too.
                foreach (Component c in go.components)
                {
                    if (c is T t && !c.destroyed)
                        found.Add(t);
                }
            }
            return found.ToArray();
        }
    }
}
