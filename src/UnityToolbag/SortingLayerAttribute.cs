using UnityEngine;

namespace UnityToolbag
{
    /// <summary>
    /// Empty marker attribute whose only effect comes from tagging a field.
    /// </summary>
    public class SortingLayerAttribute : PropertyAttribute
    {
    }
}
