using System;
using DG.Tweening;
using ObreVo.Card.UI;
using UnityEngine;

namespace ObreVo.Card.Animators
{
    /// <summary>
    /// Brings the next card to the centre and turns it over; onAppearCard fires when it is edge-on,
    /// so its face can be filled unseen.
    /// </summary>
    public class CardTurnAnimator : MonoBehaviour
    {
        public float duration = .5f;

        public event Action onAppearCard = delegate { };

        private CardViewElement _cardView;

        public void SetCardView(CardViewElement view)
        {
            _cardView = view;
        }

        public Tween Animate(int direction)
        {
            var card = _cardView.transform;
            card.gameObject.SetActive(true);
            card.localPosition = Vector3.zero;
            card.localEulerAngles = Vector3.zero;

            return DOTween.Sequence()
                .Append(card.DOLocalRotate(new Vector3(0, 90f * direction, 0), duration / 2))
                .AppendCallback(() =>
                {
                    card.localEulerAngles = new Vector3(0, -90f * direction, 0);
                    onAppearCard();
                })
                .Append(card.DOLocalRotate(Vector3.zero, duration / 2));
        }
    }
}
