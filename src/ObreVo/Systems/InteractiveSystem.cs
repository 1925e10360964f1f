using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace ObreVo.Systems
{
    /// <summary>
    /// Turns scene input on and off through the scene's EventSystem. The value is kept, so it
    /// also applies to the EventSystem found by a later ReInitialize.
    /// </summary>
    public class InteractiveSystem
    {
        private EventSystem _eventSystem;
        private bool _isInteractive = true;

        public InteractiveSystem()
        {
            // A loaded scene brings its own EventSystem, enabled; it takes the current state at
            // once, so no click lands while the loader still has input off.
            SceneManager.sceneLoaded += (scene, mode) => ReInitialize();
        }

        /// <summary>
        /// Call after each scene load: the previous scene's EventSystem is destroyed with it.
        /// </summary>
        public void ReInitialize()
        {
            _eventSystem = EventSystem.current;
            // current is set only once an EventSystem is enabled, which may not have happened yet.
            if (_eventSystem == null)
                _eventSystem = Object.FindObjectOfType<EventSystem>();

            Apply();
        }

        public void SetInteractive(bool value)
        {
            _isInteractive = value;
            Apply();
        }

        private void Apply()
        {
            if (_eventSystem != null)
                _eventSystem.enabled = _isInteractive;
        }
    }
}
