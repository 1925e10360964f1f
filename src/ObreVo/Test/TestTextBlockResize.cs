/*
 * Editor test: whenever inspector values change, fills the assigned text block with the given text
 * and a fixed name and empty extra line, expands its area and shows the text.
 */
namespace ObreVo.Test
{
    using UnityEngine;
    using Novel.UI;
    using UnityEngine.UI;

    public class TestTextBlockResize : MonoBehaviour
    {
        public TextBlock textBlock;
        [TextArea]
        public string text;


        void OnValidate()
        {
            if (textBlock != null)
            {
                textBlock.InitMainText(text);
                textBlock.InitNameAndAdditional("Алекс", string.Empty);
                textBlock.ExpandTextArea(false);
                textBlock.ShowText();
            }

        }
    }
}
