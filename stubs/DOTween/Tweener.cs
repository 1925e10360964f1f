// Stand-in for DG.Tweening.Tweener (DOTween), for running the game headless: a tween of one value.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
        private readonly Action _startup;
        private readonly Action<float> _apply;

        // startup captures the start value when the tween starts; apply writes the value at an eased fraction (0 = start, 1 = end).
        internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
            : base(target, duration, Ease.OutQuad)
        {
            _startup = startup;
            _apply = apply;
        }

        internal override void Startup()
        {
            Run(_startup);
        }

        internal override void ApplyLoop(float pos, int li)
        {
            float eased = duration > 0f ? EaseManager.Evaluate(ease, pos / duration) : 1f;
            Run(() => _apply(eased));
        }

        internal override void RestartLoop()
        {
            if (startupDone && active)
                Run(() => _apply(0f));
        }

        // An exception from the target (DOTween's safe mode) is logged and kills the tween.
        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                active = false;
            }
        }
    }
}
