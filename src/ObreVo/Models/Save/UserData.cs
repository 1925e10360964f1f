/*
 * Serializable per-user save: the level index, flow flags, novel variables, and nested player,
 * defender and novel-level data. The nested objects exist from construction, while novelVariables
 * starts null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ObreVo.Models.Save
{
	[Serializable]
	public class UserData
	{
		public int levelIndex;
		public bool startCutScene;
		public bool needUnlockNewLevel;
		public bool isFinishGame;

		// Novel vars
		public Dictionary<string, object> novelVariables;

		[Header("Player")]
		public PlayerData player = new PlayerData();

		[Header("Defender")]
		public DefenderData defender = new DefenderData();

		[Header("Novel")]
		public NovelLevelData novelLevel = new NovelLevelData();
	}
}
