/*
 * ScriptableValue asset holding one Color, white by default, created from the Engine/Models/Color
 * menu.
 */
using UnityEngine;

namespace Engine.Unity.Models
{
    [CreateAssetMenu(fileName = "ColorModel", menuName = "Engine/Models/Color")]
    public class ColorModel : ScriptableValue
    {
        public Color color = Color.white;
    }
}
