using DG.Tweening;
using TMPro;
using UnityEngine;

namespace ObreVo.Novel.UI
{
    /// <summary>
    /// A speaker's text box: the name with its additional line, and the text, shown once the area
    /// is open.
    /// </summary>
    public class TextBlock : MonoBehaviour
    {
        [Header("Texts")]
        public TMP_Text nameText;
        public TMP_Text additionalText;
        public TMP_Text mainText;

        [Header("Area")]
        public Transform area;
        public float expandDuration = 0.2f;

        private string _text;

        public void InitMainText(string text)
        {
            _text = text;
            mainText.text = string.Empty;
        }

        public void InitNameAndAdditional(string name, string additional)
        {
            nameText.text = name;
            additionalText.text = additional;
        }

        /// <summary>
        /// Opens the area to its full height, at once or with a tween.
        /// </summary>
        public void ExpandTextArea(bool animated)
        {
            if (animated)
                area.DOScale(Vector3.one, expandDuration);
            else
                area.localScale = Vector3.one;
        }

        public void ShowText()
        {
            mainText.text = _text;
        }
    }
}
