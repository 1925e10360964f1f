/*
 * Hides the TV view and returns the location sprite's colour to white, either as a tween or
 * instantly.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using Engine.Unity.Core.Asyncs;
using Engine.Unity.Core.Extensions;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace ObreVo.Novel.Location
{
    public class TVHideAnimation : LocationAnimation
    {
        [Header("Elements")]
        public SpriteRenderer locationSprite;
        public TVLocationView tv;
        [Header("Animation")]
        public float colorChangeDuration = 0.5f;

        public override async Task Animate()
        {
            // The TV disappears at once; only the sprite colour is tweened, over
            // colorChangeDuration.
            tv.gameObject.SetActive(false);
            await locationSprite.DOColor(Color.white, colorChangeDuration);
        }

        public override void ToFinishState()
        {
            TurnOff();
        }

        public override void Deactivate()
        {
            TurnOff();
        }

        /// <summary>
        /// Shared by ToFinishState and Deactivate so both leave the same end state as a completed
        /// Animate.
        /// </summary>
        private void TurnOff()
        {
            tv.gameObject.SetActive(false);
            locationSprite.color = Color.white;
        }
    }
}
