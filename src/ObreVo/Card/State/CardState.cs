/*
 * Abstract base for card states kept as components: each gets mission info through
 * InitMissionInfo, overrides the empty lifecycle hooks it needs, and raises onFinishState through
 * OnFinishState when it is done.
 */
using System;
using DG.Tweening;
using ObreVo.Card.Models;
using UnityEngine;
using Zenject;

namespace ObreVo.Card.State
{
    public abstract class CardState : MonoBehaviour
    {
        protected CardMissionInfo missionInfo;

        public event Action onFinishState;

        public void InitMissionInfo(CardMissionInfo missionInfo)
        {
            this.missionInfo = missionInfo;
        }

        public virtual void Initialize() { }

        public virtual void OnPrepareEnter() { }

        public virtual void OnEnter() { }

        public virtual void OnExit() { }

        protected void OnFinishState()
        {
            onFinishState.Invoke();
        }

        /// <summary>
        /// Every concrete state must supply its own check of whether it is valid.
        /// </summary>
        public abstract bool ValidateState();
    }
}
