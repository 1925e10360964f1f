/*
 * Text asset with a boy and a girl version of a description.
 */
using ObreVo.Models;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Models
{
    [CreateAssetMenu(fileName = "GenderText", menuName = "ObreVo/Gender/Text")]
    public class GenderTextModel:ScriptableObject
    {
        [TextArea]
        public string boyDescription;
        [TextArea]
        public string girlDescription;

        /// <summary>
        /// Girl gets the girl text unless it is null or empty; that case and every other gender get
        /// the boy text.
        /// </summary>
        public string GetByGender(PlayerGender gender)
        {
            if (gender == PlayerGender.Girl &&
                !string.IsNullOrEmpty(girlDescription))
                return girlDescription;

            return boyDescription;
        }
    }
}
