/*
 * Serializable state of the novel level in progress: story JSON, the shown object, chat and
 * location details, sound tracks, and choice paths where the defender was used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ObreVo.Models.Save
{
	[Serializable]
	public class NovelLevelData
	{
		public string storyJsonState;
		public bool isDefenderAvailable;
		public string showedObject;
		public string chatTag;

		[Header("Card chat")]
		public string cardChatName;
		public string locationName = "abstract";
		public List<string> locationEvents = new List<string>();
		public List<string> longEvents = new List<string>();

		[Header("Sounds")]
		public string soundtrackName;
		public string ambientTrackName;
		public List<string> ambientLayers = new List<string>();

		[Header("Choice")]
		public List<string> choicePaths = new List<string>();

		/// <summary>
		/// Variables that ReplayNovelLevel restores. Unlike the lists, this field is null on a new
		/// instance.
		/// </summary>
		public Dictionary<string, object> startNovelVariables;
	}
}
