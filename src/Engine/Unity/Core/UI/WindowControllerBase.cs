using DG.Tweening;
using UnityEngine;

namespace Engine.Unity.Core.UI
{
    /// <summary>
    /// Shows and hides windows one at a time. The returned tween completes when the window's own
    /// animation ends.
    /// </summary>
    public abstract class WindowControllerBase : MonoBehaviour
    {
        public abstract Tween Show<T>(T window) where T : WindowMove;

        public abstract Tween Hide<T>(T window, HideType hideType) where T : WindowMove;
    }
}
