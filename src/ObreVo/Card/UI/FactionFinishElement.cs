/*
 * Shows one faction's result on the finish screen. InitGender sets the faction's name for the
 * player's gender, and InitValue stores the progress and the result info. ResetElement empties the
 * bar and hides the result text. Animate then fills the bar to the stored progress over
 * fillDuration and shows the result title when the fill ends.
 */
using DG.Tweening;
using ObreVo.Card.Models;
using ObreVo.Models;
using ObreVo.Novel.Models;
using ObreVo.UI;
using TMPro;
using UnityEngine;

namespace ObreVo.Card.UI
{
    /// <summary>
    /// One faction on the finish screen: its bar fills to the mission's progress, then its result
    /// shows.
    /// </summary>
    public class FactionFinishElement : MonoBehaviour
    {
        public FactionType factionType;
        public FractionModelBase fractionModel;

        [Header("Elements")]
        public TextMeshPro nameText;
        public TextMeshPro resultText;
        public ProgressBarBase progressBar;

        [Header("Animation")]
        public float fillDuration = .5f;

        private float _progress;
        private ResultInfo _info;

        public void InitGender(PlayerGender gender)
        {
            nameText.text = fractionModel.GetByGender(gender).displayName;
        }

        /// <summary>
        /// Only stores the values and shows nothing, so call this before Animate or the bar fills
        /// to zero with no result.
        /// </summary>
        public void InitValue(float progress, ResultInfo info)
        {
            _progress = progress;
            _info = info;
        }

        public void ResetElement()
        {
            progressBar.progress = 0;
            resultText.gameObject.SetActive(false);
        }

        /// <summary>
        /// The result title waits until the fill tween has finished. Call ResetElement first so the
        /// fill starts from an empty bar.
        /// </summary>
        public Tween Animate()
        {
            return DOTween.Sequence()
                .Append(progressBar.SetProgressTween(_progress, fillDuration))
                .AppendCallback(ShowResult);
        }

        private void ShowResult()
        {
            // Without view info for the result type there is nothing to show.
            if (_info == null)
            {
                return;
            }
            resultText.text = _info.title;
            resultText.gameObject.SetActive(true);
        }
    }
}
