/*
 * Concrete actor asset carrying a type, two emotion sprite packs and a card color.
 */
using Engine.Unity.Models;
using ObreVo.UI;
using UnityEngine;
using Zenject;

namespace ObreVo.Models
{
    [CreateAssetMenu(fileName = "ActorSingle", menuName = "ObreVo/Actor/Single", order = 1)]
    public class ActorSingle:ActorModelBase
    {
        public ActorType type;
        public EmotionSpritePack emotions;
        public EmotionSpritePack hexEmotions;
        public ColorModel cardColor;

        public override void Initialize()
        {
        }

        /// <summary>
        /// A single actor serves every gender, so lookup returns itself, and Initialize has nothing
        /// to prepare.
        /// </summary>
        public override ActorSingle GetByGender(PlayerGender gender)
        {
            return this;
        }
    }
}
