using System;
using UnityEngine;

namespace Engine.Unity.Core.Scenes
{
    /// <summary>
    /// Serialized reference to a scene by its name; an empty name means no scene is set.
    /// </summary>
    [Serializable]
    public class SceneField
    {
        [SerializeField] private string _sceneName;

        public SceneField()
        {
        }

        public SceneField(string name)
        {
            _sceneName = name;
        }

        public string name
        {
            get { return _sceneName; }
        }

        public bool isNull
        {
            get { return string.IsNullOrEmpty(_sceneName); }
        }
    }
}
