using DG.Tweening;
using Engine.Unity.Core.Loading;
using UnityEngine;
using Zenject;

namespace Engine.Unity.Core.UI
{
    /// <summary>
    /// Shows one window at a time over a modal dimmer. Showing a window hides the one shown
    /// before but keeps the dimmer. Full hides the window and the dimmer, Soft only the window
    /// (the dimmer waits for the next window), None leaves both for the next Show to replace.
    /// </summary>
    public class WindowController : WindowControllerBase
    {
        [Header("View")]
        public BlockRaycastFade blockRaycastFade;

        [Header("Animation")]
        public float showDuration = 0.3f, hideDuration = 0.3f;

        private WindowMove _currentWindow;
        private LoadControllerBase _loadController;

        [Inject]
        public void Construct(LoadControllerBase loadController)
        {
            _loadController = loadController;
            _loadController.onLoadStart += LoadController_onLoadStart;
        }

        private void Awake()
        {
            blockRaycastFade.Initialize();
        }

        public override Tween Show<T>(T window)
        {
            // Unity null: a window of an unloaded scene is gone and needs no hiding.
            if (_currentWindow != null && _currentWindow != window)
                _currentWindow.Hide(hideDuration);

            _currentWindow = window;
            blockRaycastFade.Show();
            return window.Show(showDuration);
        }

        public override Tween Hide<T>(T window, HideType hideType)
        {
            // An empty sequence completes on the next update, so awaiting it does not hang.
            if (hideType == HideType.None)
                return DOTween.Sequence();

            if (_currentWindow == window)
                _currentWindow = null;

            if (hideType == HideType.Full)
                blockRaycastFade.Hide();

            return window.Hide(hideDuration);
        }

        private void LoadController_onLoadStart()
        {
            // A Soft or None hide followed by a scene change would leave the dimmer (and, for
            // None, the window) over the next scene.
            if (_currentWindow != null)
                _currentWindow.ResetElement();
            _currentWindow = null;
            blockRaycastFade.ResetElement();
        }

        private void OnDestroy()
        {
            if (_loadController != null)
                _loadController.onLoadStart -= LoadController_onLoadStart;
        }
    }
}
