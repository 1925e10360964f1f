/*
 * Runs the inherited TV image switch, then reveals a news layer whose sprite and text slide to x =
 * 0 from opposite sides, one after the other.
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
    public class NewsAnimation : TVImageSwitchAnimation
    {
        [Header("Extra news")]
        public GameObject layer;
        public Transform spriteTransform;
        public Transform textTransform;
        public float appearDuration = 0.2f;
        public float xOffset;

        public override async Task Animate()
        {
            await base.Animate();
            layer.SetActive(true);
                    spriteTransform.localPosition = new Vector3(xOffset, 0, 0);
                    textTransform.localPosition = new Vector3(-xOffset, textTransform.localPosition.y, 0);
                    // The two tweens are awaited in turn: with xOffset 300 and appearDuration 0.2,
                    // the sprite moves 300→0, then the text moves -300→0, about 0.4 s after the
                    // base switch.
                    await spriteTransform.DOLocalMoveX(0, appearDuration);
                    await textTransform.DOLocalMoveX(0, appearDuration);
        }

        public override void ToFinishState()
        {
            base.ToFinishState();
            layer.SetActive(true);
        }

        public override void Deactivate()
        {
            layer.SetActive(false);
        }
    }
}
