/*
 * Detail window that holds one circular slider per chapter, each labeled with a 1-based number.
 */
using Engine.Unity.Core.UI;
using Engine.Unity.Models;
using ObreVo.UI;
using UnityEngine;

namespace ObreVo.FinishGame.UI
{
    public class LevelProgressWindow : WindowMove
    {
        [Header("Elements")]
        public UICircleSlider sliderPrefab;
        public RectTransform slidersArea;

        /// <summary>
        /// Sliders are appended under slidersArea in call order; index 0 is shown as "1".
        /// </summary>
        public void CreateSliderElement(int index, float progress)
        {
            UICircleSlider createdSlider = Instantiate(sliderPrefab, slidersArea);
            createdSlider.progress = progress;
            createdSlider.numberText.text = (index + 1).ToString();
        }
    }
}
