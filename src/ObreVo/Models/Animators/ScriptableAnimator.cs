/*
 * Base for animator assets that build forward and reverse DOTween sequences for a Unity object.
 */
using DG.Tweening;
using UnityEngine;

namespace ObreVo.Models.Animators
{
	public abstract class ScriptableAnimator<T> : ScriptableObject where T : Object
	{
		public abstract Sequence Animate(T element);
		public abstract Sequence AnimateBackwards(T element);
	}
}
