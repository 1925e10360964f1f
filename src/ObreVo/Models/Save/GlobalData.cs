/*
 * Serializable data shared across user saves. It holds bonus defender charges, tutorial flags and
 * tags, visited progress variable names, fully finished level ids and finished charge ticket
 * names. Every list starts empty, not null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ObreVo.Models.Save
{
	[Serializable]
	public class GlobalData
	{
		public int additionalDefenderCharges;
		public int bookSectionSeenCount;

		[Header("Tutorial")]
		public TutorialFlags tutorial = new TutorialFlags();

		public List<string> novelTutorialTags = new List<string>();

		[Header("Progress")]
		public List<string> progressVars = new List<string>();

		public List<int> fullProgressFinishedLevelIds = new List<int>();

		[Header("Defender Charge")]
		public List<string> finishedChargeTickets = new List<string>();
	}
}
