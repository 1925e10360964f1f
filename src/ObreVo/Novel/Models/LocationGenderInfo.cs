/*
 * Asset naming a location for boys and girls: Girl selects girlName, and any other gender, None
 * included, selects boyName.
 */
using UnityEngine;

namespace ObreVo.Novel.Models
{
	[CreateAssetMenu(fileName = "LocationGenderInfo", menuName = "ObreVo/Novel/Location/GenderInfo")]
	public class LocationGenderInfo : ScriptableObject
	{
		public string boyName;
		public string girlName;

		public string GetName(ObreVo.Models.PlayerGender gender)
		{
			return gender == ObreVo.Models.PlayerGender.Girl ? girlName : boyName;
		}
	}
}
