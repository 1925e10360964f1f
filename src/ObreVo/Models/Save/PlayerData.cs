/*
 * Serializable player profile with a default name and an unset gender.
 */
using System;
using ObreVo.Models;

namespace ObreVo.Models.Save
{
	[Serializable]
	public class PlayerData
	{
		public string name = "Саша";
		public PlayerGender gender = PlayerGender.None;
	}
}
