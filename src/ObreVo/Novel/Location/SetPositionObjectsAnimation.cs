/*
 * Snaps each listed MovingObject's target to the world position and rotation of its
 * initerTransform, as an instant animation step, when jumping to the finished state, or on show
 * when setOnInitialize is set.
 */
using UnityEngine;
using ObreVo.Animation.Movings;
using Zenject;
using System.Threading.Tasks;

namespace ObreVo.Novel.Location
{
    public class SetPositionObjectsAnimation : LocationAnimation
    {
        [Header("Custom")]
        public MovingObject[] objects;
        public bool setOnInitialize;

        public override void OnShow()
        {
            if (setOnInitialize)
                SetPositionObjects();
        }

        public override Task Animate()
        {
            SetPositionObjects();
            return Task.CompletedTask;
        }

        public override void ToFinishState()
        {
            SetPositionObjects();
        }

        private void SetPositionObjects()
        {
            foreach (var customObject in objects)
            {
                // Entries with a missing object, target or initerTransform are skipped instead of
                // failing the whole loop.
                if (customObject != null && customObject.target != null && customObject.initerTransform != null)
                    customObject.target.transform.SetPositionAndRotation(customObject.initerTransform.position, customObject.initerTransform.rotation);
            }
        }
    }
}
