using UnityEngine;

namespace ObreVo.UI
{
    /// <summary>
    /// Bar filled by scaling fillTransform along x. Its pivot should sit at the bar's left edge
    /// (e.g. a parent of the fill sprite), and its scale as placed counts as full.
    /// </summary>
    public class SpriteProgressBar : ProgressBarBase
    {
        [Header("Elements")]
        public SpriteRenderer fillSprite;
        public Transform fillTransform;

        private float _fullScaleX;
        private bool _isScaleRead;

        protected override void UpdateView()
        {
            Transform fill = fillTransform != null ? fillTransform : fillSprite.transform;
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
