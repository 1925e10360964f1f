/*
 * Base for fraction assets that resolve to a concrete FractionModel by player gender.
 */
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.Novel.Models
{
	public abstract class FractionModelBase : ScriptableObject
	{
		public abstract FractionModel GetByGender(PlayerGender gender);
	}
}
