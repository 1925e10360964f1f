using UnityEngine;

namespace Engine.Unity.Models
{
    /// <summary>
    /// Named value asset; the asset name is the key it is looked up by (e.g. an ink variable).
    /// </summary>
    public class ScriptableValue : ScriptableObject
    {
    }
}
