/*
 * Animator asset that moves a transform's local position over a set duration: Animate snaps the
 * element to startPosition and tweens it to finishPosition, while AnimateBackwards tweens from
 * wherever the element is back to startPosition.
 */
using DG.Tweening;
using ObreVo.Sounds;
using UnityEngine;

namespace ObreVo.Models.Animators
{
	[CreateAssetMenu(fileName = "MoveAnimator", menuName = "Engine/Animators/Move")]
	public class MoveAnimator : ScriptableAnimator<Transform>
	{
		public Vector3 startPosition;
		public Vector3 finishPosition;
		public float duration;
		
		public void ToStartPosition(Transform element)
		{
			element.localPosition = startPosition;
		}

		public override Sequence Animate(Transform element)
		{
			var sequence = DOTween.Sequence();
			sequence.AppendCallback(() => ToStartPosition(element));
			// Join puts the move alongside the callback at the start of the sequence, so the snap
			// and the move begin together.
			sequence.Join(element.DOLocalMove(finishPosition, duration));
			return sequence;
		}

		public override Sequence AnimateBackwards(Transform element)
		{
			var sequence = DOTween.Sequence();
			sequence.Join(element.DOLocalMove(startPosition, duration));
			return sequence;
		}
	}
}
