// Part of the Unity engine stand-in: the message methods (Awake, Update...) a script type declares, found once per type.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class Messages
    {
        private static readonly Dictionary<Type, Messages> s_cache = new Dictionary<Type, Messages>();

        public MethodInfo awake, onEnable, start, update, fixedUpdate, lateUpdate, onDisable, onDestroy;
        public int order;

        public static Messages For(Type type)
        {
            lock (s_cache)
            {
                if (!s_cache.TryGetValue(type, out Messages m))
                {
                    m = new Messages
                    {
                        awake = Find(type, "Awake"),
                        onEnable = Find(type, "OnEnable"),
                        start = Find(type, "Start"),
                        update = Find(type, "Update"),
                        fixedUpdate = Find(type, "FixedUpdate"),
                        lateUpdate = Find(type, "LateUpdate"),
                        onDisable = Find(type, "OnDisable"),
                        onDestroy = Find(type, "OnDestroy"),
                        order = type.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0
                    };
                    s_cache[type] = m;
                }
                return m;
            }
        }

        // The most derived parameterless declaration, public or not, below the engine's own base classes.
        private static MethodInfo Find(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (m != null)
                    return m.ContainsGenericParameters ? null : m;
            }
            return null;
        }
    }
}
