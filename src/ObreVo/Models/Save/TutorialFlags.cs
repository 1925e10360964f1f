/*
 * Serializable flags for tutorial steps, all false on a new save.
 */
using System;

namespace ObreVo.Models.Save
{
	[Serializable]
	public class TutorialFlags
	{
		public bool chargeDefenderInMenu;
		public bool firstLaunchChargeDefender;
		public bool cardSwap;
		public bool cardFinishScreen;
	}
}
