// Stand-in for UnityEngine.Behaviour (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (this is MonoBehaviour mb && attachedTo != null)
                    Lifecycle.RefreshBehaviour(mb);
            }
        }

        /// <summary>
        /// Unlike enabled, this skips Lifecycle.RefreshBehaviour; Unity has no such setter.
        /// </summary>
        internal bool enabledSilently
        {
            set => _enabled = value;
        }

        public bool isActiveAndEnabled => _enabled && attachedTo != null && attachedTo.activeInHierarchy;
    }
}
