using System;
using UnityEngine;

namespace ObreVo.Book.Models
{
    /// <summary>
    /// One section of a book: its text and how many chapters must be fully played to open it.
    /// </summary>
    [Serializable]
    public class BookSection
    {
        [TextArea] public string _text;
        public int _requiredChapterCount;
    }
}
