/*
 * Actor asset holding one single actor per player gender; Initialize forwards to both, and lookup
 * returns the boy actor for Boy.
 */
using Engine.Unity.Models;
using UnityEngine;
using Zenject;

namespace ObreVo.Models
{
    [CreateAssetMenu(fileName = "ActorGender", menuName = "ObreVo/Actor/Gender", order = 2)]
    public class ActorGender:ActorModelBase
    {
        public ActorSingle forBoyActor;
        public ActorSingle forGirlActor;
        
        public override void Initialize()
        {
            forBoyActor.Initialize();
            forGirlActor.Initialize();
        }

        /// <summary>
        /// Any gender value other than Boy yields the girl actor.
        /// </summary>
        public override ActorSingle GetByGender(PlayerGender gender)
        {
            return gender == PlayerGender.Boy ? forBoyActor : forGirlActor;
        }
    }
}
