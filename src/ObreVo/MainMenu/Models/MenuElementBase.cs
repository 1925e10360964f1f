/*
 * Menu entry asset that links a novel chapter to its card art. GetLevelImage returns the girl
 * sprite only for PlayerGender.Girl when one is assigned, and the boy sprite in every other case.
 */
using ObreVo.Models;
using ObreVo.Novel.Models;
using UnityEngine;

namespace ObreVo.MainMenu.Models
{
    [CreateAssetMenu(fileName = "MenuElement", menuName = "ObreVo/Menu/Element")]
    public class MenuElementBase : ScriptableObject
    {
        public NovelChapter level;

        [SerializeField] private Sprite boyLevelImage;
        [SerializeField] private Sprite girlLevelImage;

        public Sprite GetLevelImage(PlayerGender gender)
        {
            if (gender == PlayerGender.Girl && girlLevelImage != null)
            {
                return girlLevelImage;
            }

            return boyLevelImage;
        }
    }
}
