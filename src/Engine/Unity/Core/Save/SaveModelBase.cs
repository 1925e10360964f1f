/*
 * Base type that lets save models of any data type be saved, loaded and reset uniformly.
 */
using UnityEngine;

namespace Engine.Unity.Core.Save
{
    public abstract class SaveModelBase : ScriptableObject
    {
        public abstract void Save();
        public abstract void Load();
        public abstract void ClearData();
        public abstract void ClearModel();
    }
}
