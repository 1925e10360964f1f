/*
 * Turns each non-narrative story step into a LocationMove event and slides the background toward a
 * side point. The point is picked by the current actor's type: the player maps to the left point,
 * and every other type maps to the right. MoveBackground tweens moveTransform to that point's
 * local position. It remembers the last target so that repeated requests are skipped. ResetMove
 * clears that memory and snaps the background back to the origin.
 */
using System.Threading.Tasks;
using DG.Tweening;
using Engine.Unity.Core.Asyncs;
using ObreVo.Models;
using ObreVo.Novel.Events;
using ObreVo.Novel.UI;
using ObreVo.Novel.UI.Controllers;
using UnityEngine;

namespace ObreVo.Novel.Systems
{
    public class BackgroundMoveSystem : NovelEventSystem
    {
        [Header("View")]
        public BackgroundView backgroundView;

        public Transform moveTransform;

        private Transform _currentMoveTarget;
        
        
        [Header("Animation")]
        public float moveDuration = 0.5f;

        public override void ParseEvents()
        {
            TryMoveBackground();
        }

        private void TryMoveBackground()
        {
            // Narrative steps create no event, so the background stays wherever the previous step
            // left it.
            if (story.actorSingle.type == ActorType.Narrative)
            {
                return;
            }

            BackgroundMoveEvent backgroundMoveEvent
                = CreateEvent<BackgroundMoveEvent>(NovelEventType.LocationMove);
            
            backgroundMoveEvent.Construct(this,GetTargetTransformByActor(story.actorSingle.type));
        }

        public async Task MoveBackground(Transform moveTarget)
        {
            if (moveTarget.Equals(_currentMoveTarget))
            {
                await Task.CompletedTask;
                return;
            }
            // The target is stored before the tween starts, so a second request for the same point
            // during the tween returns at once.
            _currentMoveTarget = moveTarget;
            await moveTransform.DOLocalMove(moveTarget.localPosition, moveDuration);
        }

        private Transform GetTargetTransformByActor(ActorType actorType)
        {
            if (story.actorSingle.type == ActorType.Player)
            {
                return backgroundView.leftPoint;
            }

            return backgroundView.rightPoint;
        }
        
        public async Task MoveLeft()
        {
            await MoveBackground(backgroundView.leftPoint);
        }
        
        public async Task MoveRight()
        {
            await MoveBackground(backgroundView.rightPoint);
        }
        
        public async Task MoveMiddle()
        {
            await MoveBackground(backgroundView.centerPoint);
        }

        public void ResetMove()
        {
            // Clearing the target means the next request always tweens, even to the previous
            // point; the position jump itself is instant.
            _currentMoveTarget = null;
            moveTransform.localPosition = Vector3.zero;
        }
    }
}
