/*
 * Base for loading-screen overlays: PrepareToLoad shows the object and resets progress to zero,
 * and FinishLoad hides it. SetProgress and StartLoading do nothing unless a subclass overrides
 * them.
 */
using DG.Tweening;
using Engine.Unity.Core.Transition;
using UnityEngine;

namespace Engine.Unity.Core.Loading
{
    public abstract class LoadingScreen : MonoBehaviour
    {
        [Header("Base")]
        public LoadingType loadingType;

        public virtual void SetProgress(float progress)
        {
        }

        public virtual void PrepareToLoad()
        {
            gameObject.SetActive(true);
            SetProgress(0);
        }

        public virtual void StartLoading()
        {
        }

        public virtual void FinishLoad()
        {
            gameObject.SetActive(false);
        }
    }
}
