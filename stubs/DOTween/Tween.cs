// Stand-in for DG.Tweening.Tween (DOTween), for running the game headless: the timing shared by tweeners and sequences.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public TweenCallback onComplete;

        internal readonly UnityEngine.Object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal Ease ease;
        internal bool active = true;
        internal bool isComplete;
        internal bool startupDone;
        // Set once the tween has started or been nested: delay, loops and content are fixed then.
        internal bool creationLocked;
        internal Sequence parent;
        // The loop being played, counted from 0.
        internal int loop;

        private double _elapsedDelay;
        private bool _delayDone;
        private double _elapsed;

        internal Tween(UnityEngine.Object target, float duration, Ease ease)
        {
            this.target = target;
            this.duration = duration;
            this.ease = ease;
            TweenManager.Add(this);
        }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal bool TargetDestroyed => !ReferenceEquals(target, null) && target == null;

        // Called by the update driver for a tween that is not nested.
        internal void Update(float deltaTime)
        {
            double dt = deltaTime;
            if (!_delayDone)
            {
                _elapsedDelay += dt;
                if (_elapsedDelay < delay)
                    return;
                dt = _elapsedDelay - delay;
                _delayDone = true;
            }
            _elapsed += dt;
            Goto((float)_elapsed);
            if (isComplete)
                KillTree();
        }

        // Moves the playhead to `to` seconds after the start (delay excluded, all loops counted).
        internal void Goto(float to)
        {
            if (!startupDone)
            {
                startupDone = creationLocked = true;
                Startup();
                if (!active)
                    return;
            }
            bool wasComplete = isComplete;
            int li;
            float pos;
            bool finished;
            if (duration <= 0f)
            {
                li = 0;
                pos = 0f;
                finished = true;
            }
            else if (loops >= 0 && to >= duration * loops)
            {
                li = loops - 1;
                pos = duration;
                finished = true;
            }
            else
            {
                li = Math.Max(0, (int)(to / duration));
                pos = Math.Max(0f, to - li * duration);
                finished = false;
            }
            if (li < loop)
            {
                Rewind();
            }
            while (loop < li)
            {
                // Plays out the loop that ended, so a sequence fires its callbacks, then restarts.
                ApplyLoop(duration, loop);
                if (!active)
                    return;
                loop++;
                RestartLoop();
            }
            ApplyLoop(pos, li);
            if (!active)
                return;
            isComplete = finished;
            if (finished && !wasComplete)
                Invoke(onComplete);
        }

        internal void Rewind()
        {
            loop = 0;
            isComplete = false;
            RestartLoop();
        }

        internal void DoComplete()
        {
            if (!active || parent != null || isComplete || loops < 0)
                return;
            _delayDone = true;
            _elapsed = FullDuration;
            Goto(FullDuration);
        }

        internal virtual void KillTree()
        {
            active = false;
        }

        internal virtual void Startup()
        {
        }

        // Applies the position `pos` (0..duration) of loop `li`.
        internal abstract void ApplyLoop(float pos, int li);

        // Puts the tween back at its start for a new loop.
        internal abstract void RestartLoop();

        internal static void Invoke(TweenCallback callback)
        {
            if (callback == null)
                return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
