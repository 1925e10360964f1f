/*
 * A ScriptableObject asset holding one string, creatable from the asset menu.
 */
using UnityEngine;

namespace ObreVo.Models
{
    [CreateAssetMenu(fileName = "StringModel", menuName = "ObreVo/String")]
    public class StringModel : Engine.Unity.Models.ScriptableValue
    {
        public string value;
    }
}
