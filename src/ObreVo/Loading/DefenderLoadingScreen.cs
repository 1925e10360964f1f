/*
 * Loading screen that shows only the defender animation: PrepareToLoad resets and starts it after
 * the base step, and FinishLoad kills its tweens after the base finish.
 */
using Engine.Unity.Core.Loading;
using UnityEngine;

namespace ObreVo.Loading
{
    public class DefenderLoadingScreen:LoadingScreen
    {
        [SerializeField]
        [Header("Defender")] 
        private DefenderLoadAnimation _defender;
        
        public override void PrepareToLoad()
        {
            base.PrepareToLoad();
            _defender.ResetElement();
            _defender.StartAnimation();
        }

        public override void FinishLoad()
        {
            base.FinishLoad();
            _defender.KillTweens();
        }
    }
}
