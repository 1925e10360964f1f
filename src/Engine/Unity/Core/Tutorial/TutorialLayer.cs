using System;
using DG.Tweening;
using UnityEngine;

namespace Engine.Unity.Core.Tutorial
{
    /// <summary>
    /// One step of a tutorial. The controller prepares and shows it, waits for InvokeFinished, then
    /// hides it.
    /// </summary>
    public abstract class TutorialLayer : MonoBehaviour
    {
        public event Action onFinished = delegate { };

        public abstract void PrepareLayer();
        public abstract Tween Show();
        public abstract Tween Hide();

        protected void InvokeFinished()
        {
            onFinished();
        }
    }
}
