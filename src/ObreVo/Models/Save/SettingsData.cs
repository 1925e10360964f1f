/*
 * Serializable user settings with a sound toggle that defaults to on.
 */
using System;

namespace ObreVo.Models.Save
{
	[Serializable]
	public class SettingsData
	{
		public bool soundIsOn = true;
	}
}
