/*
 * Shows one faction's value as a progress bar and a picture. ChangeValueTween tints the bar
 * positive or negative by the direction of the change and tweens the bar and picture to the new
 * value, with the picture eased and slightly delayed. After the bar tween ends, it fades the tint
 * back to normalColor and hides the outcome element. SetValue snaps both bar and picture to a
 * value without animating.
 */
using ObreVo.Models;
using ObreVo.Card.Models;
using TMPro;
using ObreVo.UI;
using ObreVo.Novel.Models;
using UnityEngine;
using DG.Tweening;

namespace ObreVo.Card.UI
{
    public class FactionElement : MonoBehaviour
    {
        public FactionType type;

        [Header("Elements")]
        public TextMeshPro nameTextMesh;
        public PictureProgress pictureProgress;
        public SpriteProgressBar progressBar;
        public OutcomeElementBase outcomeElement;

        [Header("Info")]
        public GenderTextModel nameGenderText;

        [Header("Colors")]
        public Color normalColor;
        public Color positiveColor;
        public Color negativeColor;

        [Header("Animation Params")]
        public float pictureProgressDelay = .05f;

        private Tween _progressTween;
        private Tween _pictureProgressTween;
        private Tween _finishProgressTween;
        private Color _normalFractionColor;

        private void Awake()
        {
            _progressTween = DOTween.Sequence();
            _finishProgressTween = DOTween.Sequence();

            _normalFractionColor = progressBar.fillSprite.color;
        }

        public void Init(PlayerGender gender)
        {
            nameTextMesh.text = nameGenderText.GetByGender(gender);
        }


        public void ChangeValueTween(float progress, float progressDuration, float colorDuration)
        {
            // An equal value returns early, so no tint, tween or outcome hide happens.
            if (progress == progressBar.progress)
            {
                return;
            }

            // Kills all three tweens so a new change starts from wherever the bar currently is,
            // even mid-tween.
            _progressTween.Kill();
            _pictureProgressTween.Kill();
            _finishProgressTween.Kill();

            // Moving from 0.4 to 0.6 gives a delta of 0.2 and positiveColor; moving from 0.6 to
            // 0.4 gives negativeColor.
            var delta = progress - progressBar.progress;
            var deltaColor = GetDeltaColor(delta);
            progressBar.fillSprite.color = deltaColor;

            _progressTween = progressBar.SetProgressTween(progress, progressDuration);

            _pictureProgressTween = pictureProgress
                .SetProgressTween(progress, progressDuration)
                .SetEase(Ease.InQuad)
                .SetDelay(pictureProgressDelay);

            // SetDelay holds the color fade and Hide until the bar tween ends. With a progress
            // duration of 1 and a color duration of .5, Hide runs at 1.5 seconds.
            _finishProgressTween = DOTween
                .Sequence()
                .Append(progressBar.fillSprite.DOColor(normalColor, colorDuration))
                .AppendCallback(outcomeElement.Hide)
                .SetDelay(progressDuration);
        }

        public void SetValue(float value)
        {
             // Kills the running tweens so they cannot overwrite the assigned value on later
             // frames.
             _progressTween.Kill();
            progressBar.progress = value;

            _pictureProgressTween.Kill();
            pictureProgress.progress = value;
            pictureProgress.ShowPictureAtFinish();
        }

        // Private Methods

        private Color GetDeltaColor(float delta)
        {
            return delta > 0 ? positiveColor : negativeColor;
        }
    }
}
