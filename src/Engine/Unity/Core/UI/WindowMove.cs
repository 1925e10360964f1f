using DG.Tweening;
using Engine.Unity.Core.View;
using ObreVo.Sounds;
using UnityEngine;
using Zenject;

namespace Engine.Unity.Core.UI
{
    /// <summary>
    /// Base window: Show activates it and scales it up from nothing, Hide scales it down and
    /// deactivates it. Driven by a WindowControllerBase.
    /// </summary>
    public class WindowMove : MonoBehaviour, IPopupView
    {
        protected ISoundController soundController;

        private Tween _tween;
        private Vector3 _baseScale;
        private bool _isScaleStored;

        /// <summary>
        /// Zenject calls this for scene windows; windows instantiated by hand get it from their
        /// owner.
        /// </summary>
        [Inject]
        public void InitAudio(ISoundController soundController)
        {
            this.soundController = soundController;
        }

        public void ResetElement()
        {
            _tween.Kill();
            Deactivate();
        }

        public Tween Show(float duration)
        {
            _tween.Kill();
            StoreScale();
            gameObject.SetActive(true);
            transform.localScale = Vector3.zero;
            _tween = transform.DOScale(_baseScale, duration).OnComplete(OnFinishShow);
            return _tween;
        }

        public virtual void OnFinishShow()
        {
        }

        public Tween Hide(float duration)
        {
            _tween.Kill();
            StoreScale();
            _tween = transform.DOScale(Vector3.zero, duration).OnComplete(Deactivate);
            return _tween;
        }

        private void StoreScale()
        {
            // Taken once, before any animation, so it is the scale the window was built with.
            if (_isScaleStored)
                return;

            _baseScale = transform.localScale;
            _isScaleStored = true;
        }

        private void Deactivate()
        {
            StoreScale();
            transform.localScale = _baseScale;
            gameObject.SetActive(false);
        }
    }
}
