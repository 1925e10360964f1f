/*
 * Keeps the location shaking from OnShow until Deactivate by starting and stopping the referenced
 * ShakeTransform.
 */
using UnityEngine;
using ObreVo.Effects;
using Zenject;

namespace ObreVo.Novel.Location
{
    public class ShakeLocationAnimation : LocationAnimation
    {
        public ShakeTransform shakeTransform;

        public override void OnShow()
        {
            shakeTransform.StartShake();
        }

        public override void Deactivate()
        {
            shakeTransform.StopShake();
        }
    }
}
