/*
 * Serializable defender state; a new save starts with two charges.
 */
using System;

namespace ObreVo.Models.Save
{
	[Serializable]
	public class DefenderData
	{
		public int chargeCount = 2;
	}
}
