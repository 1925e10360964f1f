// Stand-in for DG.Tweening.Sequence (DOTween), for running the game headless: tweens and callbacks placed on one timeline.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Keeps a timeline of items, each a nested tween or a callback at a start time. Building calls
    /// stretch the duration to cover the latest item. Each loop update eases the playhead, fires
    /// the callbacks passed since the previous update, and moves each nested tween to the playhead
    /// minus its start, clamped to that tween's length.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private readonly List<Item> _items = new List<Item>();
        // Start of the last item appended, joined or inserted: where Join puts the next one.
        private float _lastTweenInsertTime;
        // Eased playhead of the last update in this loop; -1 before the loop's first update, so callbacks at 0 fire.
        private float _lastPos = -1f;

        internal Sequence() : base(null, 0f, Ease.Linear)
        {
        }

        internal Sequence DoInsert(float atPosition, Tween t)
        {
            if (!CanAdd() || !CanNest(t))
                return this;
            // The nested tween's own delay becomes an offset on the timeline.
            atPosition += t.delay;
            t.delay = 0f;
            if (t.loops < 0)
                t.loops = 1;
            t.parent = this;
            t.creationLocked = true;
            _lastTweenInsertTime = atPosition;
            _items.Add(new Item(atPosition, t, null));
            duration = Math.Max(duration, atPosition + t.FullDuration);
            return this;
        }

        internal Sequence DoJoin(Tween t) => DoInsert(_lastTweenInsertTime, t);

        internal Sequence DoInsertCallback(float atPosition, TweenCallback callback)
        {
            if (!CanAdd() || callback == null)
                return this;
            _lastTweenInsertTime = atPosition;
            _items.Add(new Item(atPosition, null, callback));
            duration = Math.Max(duration, atPosition);
            return this;
        }

        internal Sequence DoPrependInterval(float interval)
        {
            if (!CanAdd())
                return this;
            foreach (Item item in _items)
                item.at += interval;
            duration += interval;
            _lastTweenInsertTime += interval;
            return this;
        }

        internal override void ApplyLoop(float pos, int li)
        {
            float t = ease == Ease.Linear || duration <= 0f ? pos : duration * EaseManager.Evaluate(ease, pos / duration);
            // At the end of a loop every item is played out, whatever float rounding left in the positions.
            bool atEnd = pos >= duration;
            float prev = _lastPos;
            _lastPos = t;
            float lo = Math.Min(prev, t), hi = Math.Max(prev, t);
            for (int i = 0; i < _items.Count && active; i++)
            {
                Item item = _items[i];
                if (item.callback != null)
                {
                    if (prev < item.at && (item.at <= t || atEnd))
                        Invoke(item.callback);
                    continue;
                }
                Tween child = item.tween;
                float end = item.at + child.FullDuration;
                if (!child.active || (hi < item.at && !atEnd) || (lo >= end && child.isComplete))
                    continue;
                if (child.TargetDestroyed)
                {
                    // As DOTween's safe mode: the failed tween leaves the sequence, which goes on.
                    Debug.LogWarning("DOTween: the target of a tween nested in a Sequence was destroyed; the tween is removed");
                    child.KillTree();
                    continue;
                }
                child.Goto(atEnd || t >= end ? child.FullDuration : Math.Clamp(t - item.at, 0f, child.FullDuration));
            }
        }

        internal override void RestartLoop()
        {
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                Tween child = _items[i].tween;
                if (child != null && child.active && child.startupDone)
                    child.Rewind();
            }
            _lastPos = -1f;
        }

        internal override void KillTree()
        {
            base.KillTree();
            foreach (Item item in _items)
                item.tween?.KillTree();
        }

        private bool CanAdd()
        {
            if (active && !creationLocked)
                return true;
            Debug.LogWarning("DOTween: a Sequence can only be changed before it starts or is nested");
            return false;
        }

        private bool CanNest(Tween t)
        {
            if (t != null && t.active && t.parent == null && t != this)
                return true;
            Debug.LogWarning("DOTween: the tween added to a Sequence is null, killed or already nested");
            return false;
        }

        private sealed class Item
        {
            public float at;
            public readonly Tween tween;
            public readonly TweenCallback callback;

            public Item(float at, Tween tween, TweenCallback callback)
            {
                this.at = at;
                this.tween = tween;
                this.callback = callback;
            }
        }
    }
}
