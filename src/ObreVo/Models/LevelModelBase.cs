/*
 * Base level asset holding an id, a name and defender charge ticket texts.
 */
using UnityEngine;

namespace ObreVo.Models
{
	public class LevelModelBase : ScriptableObject
	{
		[Header("Base")]
		public int levelId;
		public string levelName;

		[Header("Defender Charge Tickets")]
		public TextAsset[] chargeTickets;
	}
}
