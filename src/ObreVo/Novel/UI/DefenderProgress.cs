using ObreVo.UI;
using TMPro;
using UnityEngine;

namespace ObreVo.Novel.UI
{
    /// <summary>
    /// Defender charge meter: a bar filled by charges over the maximum and a "charges/max" text.
    /// </summary>
    public class DefenderProgress : MonoBehaviour
    {
        [Header("Elements")]
        public ProgressBarBase progressBar;
        public TextMeshPro chargesText;

        [Header("Animation")]
        public float fillDuration = 0.5f;

        public void SetProgress(int current, int max, bool animated)
        {
            chargesText.text = current + "/" + max;
            float progress = max > 0 ? (float)current / max : 0f;

            if (animated)
                progressBar.SetProgressTween(progress, fillDuration);
            else
                progressBar.progress = progress;
        }
    }
}
