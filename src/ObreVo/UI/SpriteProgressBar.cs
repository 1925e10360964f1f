using UnityEngine;

namespace ObreVo.UI
{
    /// <summary>
    /// Bar filled by scaling fillSprite's transform along x. Its pivot should sit at the bar's
    /// left edge, and its scale as placed counts as full.
    /// </summary>
    public class SpriteProgressBar : ProgressBarBase
    {
        [Header("Elements")]
        public SpriteRenderer fillSprite;

        private float _fullScaleX;
        private bool _isScaleRead;

        protected override void UpdateView()
        {
            Transform fill = fillSprite.transform;
            if (!_isScaleRead)
            {
                _fullScaleX = fill.localScale.x;
                _isScaleRead = true;
            }

            Vector3 scale = fill.localScale;
            scale.x = _fullScaleX * progress;
            fill.localScale = scale;
        }
    }
}
