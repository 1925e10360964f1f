/*
 * Builds a tween that lowers the card view given through SetCardView by fallDistance local units
 * while rotating it about Z, so SetCardView must run before Animate.
 */
using DG.Tweening;
using ObreVo.Card.UI;
using UnityEngine;

namespace ObreVo.Card.Animators
{
    /// <summary>
    /// Drops the chosen card off the screen, tilting it to the chosen side.
    /// </summary>
    public class CardFallAnimator : MonoBehaviour
    {
        public float duration = .5f;
        public float fallDistance = 8f;
        public float fallAngle = 30f;

        private CardViewElement _cardView;

        public void SetCardView(CardViewElement view)
        {
            _cardView = view;
        }

        public Tween Animate(int direction)
        {
            var card = _cardView.transform;
            // Both tweens are joined, so they run together for the whole duration. Direction
            // scales the tilt: with the defaults, 1 gives 30 degrees and -1 gives -30.
            return DOTween.Sequence()
                .Join(card.DOLocalMoveY(card.localPosition.y - fallDistance, duration).SetEase(Ease.InQuad))
                .Join(card.DOLocalRotate(new Vector3(0, 0, fallAngle * direction), duration));
        }
    }
}
