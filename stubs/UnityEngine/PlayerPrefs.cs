// Stand-in for UnityEngine.PlayerPrefs (Unity engine), for running the game headless; kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static void SetString(string key, string value) => _values[key] = value;

        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

        // Called by UnityHost.Reset.
        internal static void Clear() => _values.Clear();

        // A key stored with another type reads as the default, as in Unity.
        private static T Get<T>(string key, T defaultValue)
        {
            return _values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;
        }
    }
}
