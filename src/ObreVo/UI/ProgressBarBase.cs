/*
 * Holds a progress clamped to 0–1; subclasses draw it in UpdateView, which runs on every set.
 */
using DG.Tweening;
using UnityEngine;

namespace ObreVo.UI
{
    /// <summary>
    /// Progress from 0 to 1 that subclasses show; setting it redraws at once.
    /// </summary>
    public abstract class ProgressBarBase : MonoBehaviour
    {
        [SerializeField, Range(0f, 1f)] private float _progress;

        public float progress
        {
            get { return _progress; }
            set
            {
                _progress = Mathf.Clamp01(value);
                UpdateView();
            }
        }

        public Tween SetProgressTween(float progress, float duration)
        {
            // Tweens through the property, so each frame is clamped and redrawn, starting from the
            // current progress.
            return DOTween.To(() => this.progress, x => this.progress = x, progress, duration);
        }

        protected abstract void UpdateView();
    }
}
