using System.Reflection;
using Engine.Unity.Core.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace Example
{
    /// <summary>
    /// Plays the Unity editor's part: makes the objects, prefabs and serialized values a scene
    /// file would hold. Sprites are blank placeholders.
    /// </summary>
    public static class Build
    {
        private static Transform _prefabs;

        public static void Reset()
        {
            _prefabs = null;
        }

        public static GameObject Object(string name, Transform parent = null)
        {
            var go = new GameObject(name);
            if (parent != null)
                go.transform.SetParent(parent, false);
            return go;
        }

        public static T Add<T>(string name, Transform parent = null) where T : Component
        {
            return Object(name, parent).AddComponent<T>();
        }

        /// <summary>
        /// A prefab lives under an inactive holder kept across scenes, so it gets no messages until
        /// it is instantiated.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            if (_prefabs == null)
            {
                var holder = new GameObject("[Prefabs]");
                holder.SetActive(false);
                UnityEngine.Object.DontDestroyOnLoad(holder);
                _prefabs = holder.transform;
            }
            return Object(name, _prefabs);
        }

        public static T Prefab<T>(string name) where T : Component
        {
            return Prefab(name).AddComponent<T>();
        }

        public static TextMeshPro Text(string name, Transform parent, string text = "")
        {
            var textMesh = Add<TextMeshPro>(name, parent);
            textMesh.text = text;
            return textMesh;
        }

        public static SpriteRenderer Sprite(string name, Transform parent)
        {
            var renderer = Add<SpriteRenderer>(name, parent);
            renderer.sprite = BlankSprite();
            return renderer;
        }

        public static Sprite BlankSprite(int width = 4, int height = 4)
        {
            return UnityEngine.Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        }

        public static T Button<T>(string name, Transform parent, string label = null) where T : Button2D
        {
            var go = Object(name, parent);
            go.AddComponent<SpriteRenderer>().sprite = BlankSprite();
            Text("Label", go.transform, label ?? name);
            go.AddComponent<ButtonAudio>();
            return go.AddComponent<T>();
        }

        public static Button2D Button(string name, Transform parent, string label = null)
        {
            return Button<Button2D>(name, parent, label);
        }

        /// <summary>
        /// The objects every scene has: a camera, the event system that input goes through, and the
        /// scene context that injects the scene's objects.
        /// </summary>
        public static Transform Scene(string rootName)
        {
            var camera = Add<Camera>("Main Camera");
            camera.tag = "MainCamera";
            camera.orthographic = true;
            Add<EventSystem>("EventSystem");
            Add<SceneContext>("SceneContext");
            return Object(rootName).transform;
        }

        public static T Asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// Sets a private serialized field, as Unity does when it reads a scene or an asset.
        /// </summary>
        public static T Set<T>(T target, string field, object value)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return target;
                }
            }
            throw new System.MissingFieldException(target.GetType().Name, field);
        }
    }
}
