/*
 * Hands the stored target transform to BackgroundMoveSystem.MoveBackground and finishes when that
 * task completes.
 */
using System.Threading.Tasks;
using ObreVo.Novel.Systems;
using UnityEngine;

namespace ObreVo.Novel.Events
{
    public class BackgroundMoveEvent : NovelEvent
    {
        private BackgroundMoveSystem _moveSystem;
        private Transform _moveTarget;

        /// <summary>
        /// Both references must be set here before InvokeAsync runs.
        /// </summary>
        public void Construct(BackgroundMoveSystem moveSystem, Transform moveTarget)
        {
            _moveSystem = moveSystem;
            _moveTarget = moveTarget;
        }
        
        public override async Task InvokeAsync()
        {
            await _moveSystem.MoveBackground(_moveTarget);
        }
    }
}
