using TMPro;
using UnityEngine;

namespace ObreVo.UI
{
    /// <summary>
    /// Round progress gauge with a label: the fill shader reads the progress as its arc, and the
    /// percent text shows it rounded.
    /// </summary>
    public class UICircleSlider : ProgressBarBase
    {
        private const string ArcProperty = "_Arc";

        [Header("Elements")]
        public SpriteRenderer fillSprite;
        public TextMeshPro numberText;
        public TextMeshPro percentText;

        protected override void UpdateView()
        {
            fillSprite.material.SetFloat(ArcProperty, progress);
            percentText.text = Mathf.RoundToInt(progress * 100f) + "%";
        }
    }
}
