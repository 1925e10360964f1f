/*
 * Chapter asset holding the ink JSON, card missions, progress variables and reward flags, with
 * lookup of a card mission by name.
 */
using ObreVo.Card.Models;
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.Novel.Models
{
    [CreateAssetMenu(fileName = "NovelChapter", menuName = "ObreVo/Novel/Chapter", order = 1)]
    public class NovelChapter : LevelModelBase
    {
        [Header("Novel")]
        [TextArea]
        public string description;
        public TextAsset inkJsonAsset;
        
        public CardMissionBase[] cardMissions;

        [Header("Progress Vars")]
        public GenderTextModel[] progressVars;

        [Header("Reward Info")] 
        public bool defenderUpgrade;

        /// <summary>
        /// Returns the first mission whose asset name matches exactly (case-sensitive), or null
        /// when none does.
        /// </summary>
        public CardMissionBase GetCardLevel(string levelName)
        {
            for (int i = 0; i < cardMissions.Length; i++)
            {
                if (cardMissions[i].name.Equals(levelName))
                    return cardMissions[i];
            }

            return null;
        }
    }
}
