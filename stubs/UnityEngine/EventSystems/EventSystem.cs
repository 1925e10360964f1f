// Stand-in for UnityEngine.EventSystems.EventSystem (Unity engine), for running the game headless; UnityHost sends pointer input only while it is enabled.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_enabled = new List<EventSystem>();

        // The most recently enabled one.
        public static EventSystem current { get; set; }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_enabled.Add(this);
            current = this;
        }

        protected override void OnDisable()
        {
            s_enabled.Remove(this);
            if (current == this)
                current = s_enabled.Count > 0 ? s_enabled[s_enabled.Count - 1] : null;
            base.OnDisable();
        }
    }
}
