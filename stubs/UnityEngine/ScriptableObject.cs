// Stand-in for UnityEngine.ScriptableObject (Unity engine), for running the game headless.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Messages m = Messages.For(type);
            Lifecycle.Send(so, m.awake);
            Lifecycle.Send(so, m.onEnable);
            return so;
        }
    }
}
