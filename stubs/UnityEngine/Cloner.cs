// Part of the Unity engine stand-in: Object.Instantiate, copying serialized fields with references inside the clone remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const int MaxDepth = 10;
        private static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Assembly s_engine = typeof(Object).Assembly;
        private static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static T Clone<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (!Object.IsAlive(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source != null)
            {
                GameObject root = CloneTree(source, map);
                foreach (KeyValuePair<object, Object> pair in map)
                {
                    if (pair.Key is Component c && !(c is Transform))
                        CopyFields(c, pair.Value, map, 0);
                }
                root.name = source.name + "(Clone)";
                Transform rt = root.transform, st = source.transform;
                if (parent == null || worldPositionStays)
                {
                    rt.localPosition = st.position;
                    rt.localRotation = st.rotation;
                }
                if (parent != null)
                    rt.SetParent(parent, worldPositionStays);
                if (source.activeSelf)
                    root.SetActive(true);
                return (T)map[original];
            }
            if (original is ScriptableObject)
            {
                var so = (ScriptableObject)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, so, map, 0);
                so.name = original.name + "(Clone)";
                Lifecycle.Send(so, Messages.For(so.GetType()).awake);
                Lifecycle.Send(so, Messages.For(so.GetType()).onEnable);
                return (T)(Object)so;
            }
            // Other objects get only a shallow field copy, so arrays or objects they hold stay
            // shared with the original, unlike Unity's own copy of such assets.
            var copy = (Object)s_memberwiseClone.Invoke(original, null);
            copy.NewId();
            copy.name = original.name + "(Clone)";
            return (T)copy;
        }

        // New objects and components, all inactive until the caller activates the root.
        private static GameObject CloneTree(GameObject source, Dictionary<object, Object> map)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, layer = source.layer };
            map[source] = go;
            Transform st = source.transform;
            if (st is RectTransform srt)
            {
                var rect = (RectTransform)go.CreateComponent(srt.GetType());
                rect.sizeDelta = srt.sizeDelta;
            }
            map[st] = go.transform;
            go.transform.localPosition = st.localPosition;
            go.transform.localRotation = st.localRotation;
            go.transform.localScale = st.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component cc = go.CreateComponent(c.GetType());
                if (c is Behaviour b)
                    ((Behaviour)cc).enabledSilently = b.enabled;
                map[c] = cc;
            }
            foreach (Transform child in st.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.SetParent(go.transform, false);
                childClone.SetActiveSilently(child.gameObject.activeSelf);
            }
            return go;
        }

        private static void CopyFields(object source, object target, Dictionary<object, Object> map, int depth)
        {
            foreach (FieldInfo f in FieldsOf(source.GetType()))
            {
                if (TryCopy(f.GetValue(source), map, depth, out object value))
                    f.SetValue(target, value);
            }
        }

        private static bool TryCopy(object value, Dictionary<object, Object> map, int depth, out object copy)
        {
            copy = value;
            // A null field stays null in the clone; Unity's serializer would give a null field of
            // a serializable class a fresh instance instead.
            if (value == null || value is string || value is Delegate || value.GetType().IsValueType)
                return true;
            if (value is Object o)
            {
                if (map.TryGetValue(o, out Object mapped))
                    copy = mapped;
                return true;
            }
            if (depth >= MaxDepth)
                return false;
            // The copy takes the value's runtime type, whereas Unity's serializer, without
            // SerializeReference, rebuilds it as the field's declared type.
            Type type = value.GetType();
            if (value is Array array)
            {
                Array arrayCopy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    TryCopy(array.GetValue(i), map, depth + 1, out object item);
                    arrayCopy.SetValue(item, i);
                }
                copy = arrayCopy;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object element in (IList)value)
                {
                    TryCopy(element, map, depth + 1, out object item);
                    list.Add(item);
                }
                copy = list;
                return true;
            }
            if (!IsSerializableClass(type) && type.Assembly != s_engine)
                return false;
            copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, copy, map, depth + 1);
            return true;
        }

        // Unity's serialized fields: public or [SerializeField], not [NonSerialized], of a type Unity serializes.
        // The engine's own types (this assembly) keep all their fields, as native objects do.
        private static FieldInfo[] FieldsOf(Type type)
        {
            lock (s_fields)
            {
                if (s_fields.TryGetValue(type, out FieldInfo[] cached))
                    return cached;
                var list = new List<FieldInfo>();
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && t != typeof(object) && !IsCore(t); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(flags))
                    {
                        if (f.IsNotSerialized)
                            continue;
                        if (t.Assembly == s_engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && IsSerializedType(f.FieldType)))
                            list.Add(f);
                    }
                }
                return s_fields[type] = list.ToArray();
            }
        }

        private static bool IsCore(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                || t == typeof(ScriptableObject) || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(GameObject);
        }

        private static bool IsSerializedType(Type t)
        {
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsSerializedElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializedElement(t.GetGenericArguments()[0]);
            return IsSerializedElement(t);
        }

        private static bool IsSerializedElement(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            // Any struct counts here, while Unity serializes a custom struct only when it is
            // marked Serializable.
            if (t.IsValueType)
                return !t.IsGenericTypeDefinition;
            return !t.IsAbstract && !t.IsInterface && t != typeof(object) && !typeof(Delegate).IsAssignableFrom(t)
                && (IsSerializableClass(t) || t.Assembly == s_engine);
        }

        private static bool IsSerializableClass(Type t)
        {
            return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly
                && !(t.Namespace ?? string.Empty).StartsWith("System", StringComparison.Ordinal);
        }
    }
}
