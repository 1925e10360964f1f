/*
 * Static helpers for getting assets by guid, by path or by type. LoadAssetByGuid returns null, and
 * LoadAssetsAtPath returns a new empty list. The parameterless LoadAssets and LoadAsset both go
 * through LoadAssetsAtPath with a null path. GetAssetFileName reports the object's name.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Engine.Unity.Core
{
    /// <summary>
    /// Используеться в случае, если необходимо получить данные в инспекторе 
    /// без использования аппендикса менеджера для конкретного объекта
    /// </summary>
    public static class AssetsHelper
    {
        public static TAsset LoadAssetByGuid<TAsset>(string guid) where TAsset : Object
        {
            return null;
        }
        
        public static List<TAsset> LoadAssetsAtPath<TAsset>(string path) where TAsset : Object
        {
            return new List<TAsset>();
        }

        public static List<T> LoadAssets<T>() where T : Object
        {
            return LoadAssetsAtPath<T>(null);
        }

        public static T LoadAsset<T>() where T : Object
        {
            // Takes the first entry when the list has any entries and returns null otherwise, so
            // callers must handle a null result.
            List<T> result = LoadAssetsAtPath<T>(null);
            if (result.Count > 0)
                return result[0];
            else
                return null;
        }

        public static string GetAssetFileName(Object asset)
        {
            // A null asset makes this throw a NullReferenceException rather than return an empty
            // name.
            return asset.name;
        }

        public static void RemoveAsset<T>(T asset) where T : Object
        {
            
        }
    }
}
