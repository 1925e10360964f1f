/*
 * Runs the inherited TV image switch, then reveals a lab layer in which the professor sprite
 * slides horizontally and then a panel slides vertically back to the resting positions they had
 * before the call.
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
    public class ProfessorLabAnimation : TVImageSwitchAnimation
    {
        [Header("Extra lab")]
        public GameObject layer;
        public Transform spriteTransform;
        public Transform panelTransform;
        public float appearProfessorDuration = 0.2f;
        public float appearPanelDuration = 0.2f;
        public float spriteXOffset;
        public float panelYOffset;

        public override async Task Animate()
        {
            // Resting positions are read before anything moves, so the tweens return to wherever
            // the sprite and panel sit in the scene; spriteXOffset and panelYOffset are absolute
            // start coordinates, so resting x 120 with spriteXOffset -400 slides -400→120.
            var startSpriteXPos = spriteTransform.localPosition.x;
            var startPanelYPos = panelTransform.localPosition.y;
            await base.Animate();
            layer.SetActive(true);
            spriteTransform.localPosition = new Vector3(spriteXOffset, spriteTransform.localPosition.y, 0);
            panelTransform.localPosition = new Vector3(panelTransform.localPosition.x, panelYOffset, 0);
            await spriteTransform.DOLocalMoveX(startSpriteXPos, appearProfessorDuration);
            await panelTransform.DOLocalMoveY(startPanelYPos, appearPanelDuration);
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
