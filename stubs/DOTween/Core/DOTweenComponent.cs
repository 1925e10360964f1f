// Stand-in for DG.Tweening.Core.DOTweenComponent (DOTween), for running the game headless: plays the tweens every frame.
using UnityEngine;

namespace DG.Tweening.Core
{
    internal sealed class DOTweenComponent : MonoBehaviour, IDOTweenInit
    {
        private void Update()
        {
            TweenManager.Update(Time.deltaTime);
        }
    }
}
