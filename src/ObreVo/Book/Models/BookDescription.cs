using System.Collections.Generic;
using UnityEngine;

namespace ObreVo.Book.Models
{
    [CreateAssetMenu(fileName = "BookDescription", menuName = "ObreVo/Book/Description")]
    public class BookDescription : ScriptableObject
    {
        public List<BookSection> bookContent = new List<BookSection>();

        /// <summary>
        /// Sections are ordered by required chapter count, so counting stops at the first locked
        /// one.
        /// </summary>
        public int GetAvailableSectionCount(int fullProgressChapterCount)
        {
            int count = 0;
            while (count < bookContent.Count && bookContent[count]._requiredChapterCount <= fullProgressChapterCount)
                count++;
            return count;
        }
    }
}
