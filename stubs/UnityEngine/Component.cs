// Stand-in for UnityEngine.Component (Unity engine), for running the game headless.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject attachedTo;

        public GameObject gameObject => attachedTo;
        public Transform transform => attachedTo?.transform;

        public string tag
        {
            get => attachedTo.tag;
            set => attachedTo.tag = value;
        }

        internal override string GetName() => attachedTo != null ? attachedTo.name : base.GetName();

        internal override void SetName(string value)
        {
            if (attachedTo != null)
                attachedTo.name = value;
            else
                base.SetName(value);
        }

        public T GetComponent<T>() => attachedTo.GetComponent<T>();
        public Component GetComponent(Type type) => attachedTo.GetComponent(type);
        public T GetComponentInChildren<T>(bool includeInactive = false) => attachedTo.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => attachedTo.GetComponentsInChildren<T>(includeInactive);
    }
}
