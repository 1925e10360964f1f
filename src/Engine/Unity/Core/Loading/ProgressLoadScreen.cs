/*
 * Loading screen that shows load progress, a value from 0 to 1, on a UI slider.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Engine.Unity.Core.Loading
{
    public class ProgressLoadScreen : LoadingScreen
    {
        public Slider progressBar;

        public override void SetProgress(float progress)
        {
            progressBar.value = progress;
        }
    }
}
