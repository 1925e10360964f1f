using UnityEngine;

namespace ObreVo.UI
{
    /// <summary>
    /// Picture revealed from the bottom by scaling revealMask (e.g. a SpriteMask's transform,
    /// pivot at the bottom) along y; its scale as placed counts as fully revealed. The finished
    /// picture appears only through ShowPictureAtFinish.
    /// </summary>
    public class PictureProgress : ProgressBarBase
    {
        [Header("Elements")]
        public Transform revealMask;
        public GameObject finishPicture;

        private float _fullScaleY;
        private bool _isScaleRead;

        /// <summary>
        /// Shows the finished picture if progress is full, hides it otherwise.
        /// </summary>
        public void ShowPictureAtFinish()
        {
            if (finishPicture != null)
                finishPicture.SetActive(progress >= 1f);
        }

        protected override void UpdateView()
        {
            if (!_isScaleRead)
            {
                _fullScaleY = revealMask.localScale.y;
                _isScaleRead = true;
            }

            Vector3 scale = revealMask.localScale;
            scale.y = _fullScaleY * progress;
            revealMask.localScale = scale;
        }
    }
}
