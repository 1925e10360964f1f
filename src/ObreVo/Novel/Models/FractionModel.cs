/*
 * Concrete fraction asset with a scriptable value, a display name and an image. It returns itself
 * for every gender.
 */
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.Novel.Models
{
	[CreateAssetMenu(fileName = "FractionModel", menuName = "ObreVo/Novel/Fractions/FractionSingle")]
	public class FractionModel : FractionModelBase
	{
		public Engine.Unity.Models.ScriptableValue scriptableValue;
		public string displayName;
		public Sprite image;

		public override FractionModel GetByGender(PlayerGender gender)
		{
			return this;
		}
	}
}
