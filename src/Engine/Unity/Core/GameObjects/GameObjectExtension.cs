/*
 * Extensions that destroy every child of a game object and check that a component's object carries
 * each of the given component types.
 */
using System;
using UnityEngine;
using Zenject;

namespace Engine.Unity.Core.GameObjects
{
    public static class GameObjectExtension
    {
        #region Public API

        public static void DestroyAllChilds(this GameObject gameObject)
        {
            // Counting down from the last child keeps GetChild(index - 1) valid even when
            // DestroyImmediate removes children from the hierarchy at once. Edit mode needs
            // DestroyImmediate because Destroy's deferred removal only happens in play mode.
            for (int index = gameObject.transform.childCount; index > 0; index--)
            {
                var child = gameObject.transform.GetChild(index - 1).gameObject;
                if (!Application.isPlaying)
                {
                    UnityEngine.Object.DestroyImmediate(child);
                }
                else
                {
                    UnityEngine.Object.Destroy(child);
                }
            }
        }

        public static bool IsHaveComponents(this UnityEngine.Component component, params Type[] types)
        {
            // The check stops at the first missing type after logging it, and an empty types array
            // returns true.
            foreach (var type in types)
            {
                var typeComponent = component.GetComponent(type);
                if (typeComponent == null)
                {
                    Debug.Log("Doesn't have " + type + " component");
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
