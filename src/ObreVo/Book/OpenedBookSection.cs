using TMPro;
using UnityEngine;

namespace ObreVo.Book
{
    /// <summary>
    /// A book section on screen; a cleared section (one still locked) shows no text.
    /// </summary>
    public class OpenedBookSection : MonoBehaviour
    {
        [SerializeField] private TextMeshPro _textMesh;

        public void Init(string text, bool isClearText)
        {
            _textMesh.text = isClearText ? string.Empty : text;
        }
    }
}
