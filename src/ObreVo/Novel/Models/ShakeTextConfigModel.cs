/*
 * Asset holding the duration and strength of a text shake, by default 1 and 2.
 */
using UnityEngine;

namespace ObreVo.Novel.Models
{
    [CreateAssetMenu(fileName = "ShakeTextConfigModel", menuName = "Engine/Base/ShakeTextConfig")]
    public class ShakeTextConfigModel : ScriptableObject
    {
        public float duration = 1.0f;
        public float strength = 2.0f;
    }
}
