using DG.Tweening;
using UnityEngine;

namespace Engine.Unity.Scroll
{
    /// <summary>
    /// Vertical scroll: moves scrollTransform (the content) along its local y so a target sits at
    /// the height of this transform, the centre of the view. Assumes unscaled parents.
    /// </summary>
    public class ScrollController : MonoBehaviour
    {
        [Header("Content")]
        public Transform scrollTransform;

        private Tween _tween;

        public void SetPosition(Transform target)
        {
            _tween.Kill();
            Vector3 position = scrollTransform.localPosition;
            position.y = GetCenteredY(target);
            scrollTransform.localPosition = position;
        }

        /// <summary>
        /// The end position is taken now, so the target should not move while the tween runs.
        /// </summary>
        public Tween MoveToTarget(Transform target, float duration, Ease ease)
        {
            _tween.Kill();
            _tween = scrollTransform.DOLocalMoveY(GetCenteredY(target), duration).SetEase(ease);
            return _tween;
        }

        /// <summary>
        /// Centres the content's child at index; 0 is the first child.
        /// </summary>
        public Tween MoveToTarget(int index, float duration, Ease ease)
        {
            return MoveToTarget(scrollTransform.GetChild(index), duration, ease);
        }

        private float GetCenteredY(Transform target)
        {
            return scrollTransform.localPosition.y - (target.position.y - transform.position.y);
        }
    }
}
