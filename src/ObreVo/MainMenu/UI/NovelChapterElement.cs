/*
 * Chapter card variant that also fills the description text from the chapter, after the base card
 * has set image, number and name.
 */
using ObreVo.MainMenu.Models;
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.MainMenu.UI
{
    public class NovelChapterElement : MenuUIElement
    {
        public override void Init(MenuElementBase menuElement, int chapterNumber, PlayerGender gender)
        {
            base.Init(menuElement, chapterNumber, gender);
            chapterDescText.text = menuElement.level.description;
        }
    }
}
