// Stand-in for DG.Tweening.Core.TweenManager (DOTween), for running the game headless: the tweens that play on their own.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal static class TweenManager
    {
        private static readonly List<Tween> _tweens = new List<Tween>();
        private static DOTweenComponent _driver;

        internal static void Add(Tween t)
        {
            EnsureDriver();
            _tweens.Add(t);
        }

        internal static IDOTweenInit EnsureDriver()
        {
            if (_driver == null)
            {
                // The driver was destroyed with everything else (UnityHost.Reset): the tweens of that world go too.
                if (!ReferenceEquals(_driver, null))
                    KillAll();
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                _driver = go.AddComponent<DOTweenComponent>();
            }
            return _driver;
        }

        // Tweens created during this update start on the next one.
        internal static void Update(float deltaTime)
        {
            int count = _tweens.Count;
            for (int i = 0; i < count; i++)
            {
                Tween t = _tweens[i];
                if (!t.active || t.parent != null)
                    continue;
                if (t.TargetDestroyed)
                {
                    Debug.LogWarning("DOTween: the target of a tween was destroyed; the tween is killed (safe mode)");
                    t.KillTree();
                    continue;
                }
                t.Update(deltaTime);
            }
            _tweens.RemoveAll(t => !t.active || t.parent != null);
        }

        internal static void KillAll()
        {
            foreach (Tween t in _tweens.ToArray())
            {
                if (!t.active || t.parent != null)
                    continue;
                t.Kill();
            }
        }
    }
}
