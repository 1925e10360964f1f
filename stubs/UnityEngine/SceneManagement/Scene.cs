// Stand-in for UnityEngine.SceneManagement.Scene (Unity engine), for running the game headless.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene : IEquatable<Scene>
    {
        private readonly int _handle;

        internal Scene(int handle)
        {
            _handle = handle;
        }

        public string name => SceneRegistry.NameOf(_handle);

        public GameObject[] GetRootGameObjects()
        {
            var roots = new List<GameObject>();
            foreach (GameObject go in Lifecycle.gameObjects)
            {
                // A handle that belongs to no loaded scene gives an empty array here, where Unity
                // throws instead.
                if (!go.destroyed && go.transform.parent == null && go.sceneHandle == _handle)
                    roots.Add(go);
            }
            return roots.ToArray();
        }

        public bool Equals(Scene other) => _handle == other._handle;
        public override bool Equals(object other) => other is Scene s && Equals(s);
        public override int GetHashCode() => _handle;
    }
}
