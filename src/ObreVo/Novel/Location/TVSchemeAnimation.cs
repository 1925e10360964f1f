/*
 * Puts the TV into a fixed powered-on state and tints the location sprite. OnShow and Animate both
 * apply this state at once, so Animate's task is already complete.
 */
using System.Threading.Tasks;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Location
{
    public class TVSchemeAnimation : LocationAnimation
    {
        [Header("Location")] 
        public SpriteRenderer locationSprite;
        public Color locationColor;
        
        [Header("TV")]
        public TVLocationView tv;
        public Sprite tvImage;

        public override void OnShow()
        {
            TurnOn();
        }

        public override Task Animate()
        {
            TurnOn();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets every value directly with no tween, so the noise is switched off without a fade and
        /// no sound plays.
        /// </summary>
        private void TurnOn()
        {
            tv.gameObject.SetActive(true);
            tv.mainImage.sprite = tvImage;
            tv.mainImage.gameObject.SetActive(true);
            tv.noise.gameObject.SetActive(false);
            locationSprite.color = locationColor;
        }
    }
}
