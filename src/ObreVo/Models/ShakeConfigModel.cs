/*
 * Keeps tunable settings for a shake effect as a Unity asset and turns them into DOTween tweens on
 * a given transform. BuildScaleUpAnimation makes a scale tween and BuildShakeAnimation makes a
 * position shake. The caller gets each tween back and decides how to order them.
 */
using DG.Tweening;
using Engine.Unity.Tweens;
using UnityEngine;

namespace ObreVo.Models
{
    [CreateAssetMenu(fileName = "ShakeConfigModel", menuName = "ObreVo/Novel/ShakeConfig")]
    public class ShakeConfigModel : ScriptableObject
    {
        public enum ShakeType
        {
            Standart = 1,
            ByDuration = 2,
        }
        
        /// <summary>
        /// When set, the shake tween repeats without end; the scale-up tween is never looped.
        /// </summary>
        public bool                 isLooped;
        [Header("Start shake scale")] 
        public bool                 isNeedScale = true;
        public Vector3              scale        = new Vector3(1.1f, 1.1f, 1); 
        public float                scaleDuration = 0.4f;
        [Header("Duration")]
        public float                duration     = 4;
       
        [Header("Shake properties")]
        public ShakeType            type         = ShakeType.Standart;
        /// <summary>
        /// X and Y shake strengths; the Z strength is always 0, so the shake stays in the screen
        /// plane.
        /// </summary>
        public float                strengthX    = 1;
        public float                strengthY    = 1;
        public int                  vibrato      = 4;
        public float                randomness   = 90;
        public Ease                 ease         = Ease.InCubic;

        public Tween BuildScaleUpAnimation(Transform transform)
        {
            return transform.DOScale(scale, scaleDuration);
        }
        
        /// <summary>
        /// Builds the shake with the function chosen by type, then applies ease and looping to
        /// whichever tween was built.
        /// </summary>
        public Tween BuildShakeAnimation(Transform transform)
        {
            Tween animation = null;
           
            if (type == ShakeType.Standart)
            {
                // The two trailing false arguments turn off DOTween's position snapping and
                // fade-out.
                animation = transform.DOShakePosition(duration, new Vector3(strengthX, strengthY, 0.0f),
                    vibrato, randomness, false, false);
            }
            else if (type == ShakeType.ByDuration)
            {
                animation = transform.DOShakeSoftPosition(duration, new Vector3(strengthX, strengthY, 0.0f),
                    vibrato, randomness, false, false);
            }
    
            animation.SetEase(ease);
            // A loop count of -1 tells DOTween to repeat forever.
            if (isLooped) animation.SetLoops(-1);
            return animation;
        }
    }
}
