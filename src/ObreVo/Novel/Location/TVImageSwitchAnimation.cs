/*
 * Switches the TV's main image to spriteToShow, optionally hiding another layer, either through
 * the view's own switch animation or instantly when jumping to the finished state.
 */
using System;
using System.Threading.Tasks;
using Engine.Unity.Core.Asyncs;
using Engine.Unity.Core.Extensions;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Location
{
    public class TVImageSwitchAnimation : LocationAnimation
    {
        [Header("Elements")]
        public TVLocationView tv;
        public Sprite spriteToShow;
        public GameObject layerToHide;

        public override async Task Animate()
        {
            await tv.SwitchImageAnimation(spriteToShow, layerToHide);
        }

        public override void ToFinishState()
        {
            tv.mainImage.sprite = spriteToShow;
            // layerToHide is optional; when unset only the sprite changes.
            if (layerToHide != null)
                layerToHide.SetActive(false);
        }
    }
}
