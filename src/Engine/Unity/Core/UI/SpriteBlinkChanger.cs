/*
 * Makes a sprite flicker by switching between a normal phase and a blink phase, each lasting a
 * time drawn from its own range. Update counts the phase timer down first. When it runs out, the
 * state flips, a new duration is drawn, alpha goes back to 1, and the blink timer is zeroed so
 * blinking starts on the next frame. In the blink phase, alpha jumps to a random value each time a
 * short blink interval ends.
 */
using Engine.Unity.Core.Mathl;
using Engine.Unity.Graphics;
using UnityEngine;

namespace Engine.Unity.Core.UI
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class SpriteBlinkChanger : MonoBehaviour
    {
        enum StateSprite
        {
            Normal,
            Blink
        }
        
        [SerializeField]
        private RangeFloat _normalStateTime = new RangeFloat(10f, 15f);
        
        [SerializeField]
        private RangeFloat _blinkStateTime = new RangeFloat(3f, 5f);

        [SerializeField]
        private RangeFloat _blinkTime = new RangeFloat(0.0f, 0.05f);

        private float _timeInState;
        
        private float _timeInBlink;
        
        private StateSprite _state;
        
        private SpriteRenderer _spriteRenderer;
        
        private void Awake()
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
        }

        private void Update()
        {
            _timeInState -= Time.deltaTime;

            // Both timers start at zero in Normal, so the first frame switches straight to Blink.
            if (_timeInState < 0f)
            {
                _state = _state == StateSprite.Normal ? StateSprite.Blink : StateSprite.Normal;
                _timeInState = _state == StateSprite.Normal ? _normalStateTime.Random() : _blinkStateTime.Random();
                _spriteRenderer.SetAlpha(1f);
                _timeInBlink = 0f;
                return;
            }

            if (_state == StateSprite.Normal)
            {
                return;
            }

            _timeInBlink -= Time.deltaTime;

            if (_timeInBlink > 0f)
            {
                return;
            }
            
            // Each time the blink interval ends, a new interval is drawn and alpha is set randomly
            // between 0 and 1.
            _timeInBlink = _blinkTime.Random();
            _spriteRenderer.SetAlpha(Random.Range(0f, 1f));
        }
    }
}
