/*
 * Makes a sprite pulse in size by scaling its starting scale with a factor that an animation curve
 * drives over time.
 */
using Engine.Unity.Core.Mathl;
using UnityEngine;

namespace Engine.Unity.Core.UI
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class SpriteAnimationCurve : MonoBehaviour
    {
        [SerializeField] private AnimationCurve _animationCurve = new AnimationCurve();
        [SerializeField] private RangeFloat _size = new RangeFloat(0.6f, 1f);

        private Vector3 _baseScale;
        private SpriteRenderer _spriteRenderer;

        private void Awake()
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
            // The starting scale is captured once so that scaling does not build up from frame to
            // frame.
            _baseScale = _spriteRenderer.transform.localScale;
        }

        private void Update()
        {
            // The factor is min + (max − min) × (0.5 + curve). With the default 0.6 to 1 range, a
            // curve value of 0 gives 0.8 and a value of 0.5 gives 1.0. Curve values outside −0.5
            // to 0.5 push the factor past the range.
            _spriteRenderer.transform.localScale = _baseScale * (_size.min + (_size.max - _size.min) * (0.5f + _animationCurve.Evaluate(Time.time)));
        }
    }
}
