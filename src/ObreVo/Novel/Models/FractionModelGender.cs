using ObreVo.Models;
using UnityEngine;

namespace ObreVo.Novel.Models
{
	[CreateAssetMenu(fileName = "FractionModel", menuName = "ObreVo/Novel/Fractions/FractionGender")]
	public class FractionModelGender : FractionModelBase
	{
		public FractionModel male;
		public FractionModel female;

		public override FractionModel GetByGender(PlayerGender gender)
		{
			// Any gender other than Boy, including None, gets the female variant.
			return gender == PlayerGender.Boy ? male : female;
		}
	}
}
