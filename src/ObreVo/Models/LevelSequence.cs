/*
 * Asset listing the novel chapters in play order, which turns a saved index into the current
 * chapter. In debug builds, a chapter whose asset GUID is stored in PlayerPrefs wins over the
 * index. Otherwise an index past the end gives null, so callers must handle a missing chapter.
 */
using Engine.Unity.Core;
using ObreVo.Novel.Models;
using UnityEngine;

namespace ObreVo.Models
{
	[CreateAssetMenu(fileName = "LevelSequence", menuName = "ObreVo/LevelSequence")]
	public class LevelSequence : ScriptableObject
	{
		[Header("Main")]
		public NovelChapter[] levels;

		public NovelChapter GetCurrentLevel(int levelIndex)
		{
			var debugNovelChapter = GetDebugLevel();
			if (debugNovelChapter != null)
			{
				return debugNovelChapter;
			}
			return levelIndex < levels.Length ? levels[levelIndex] : null;
		}

		public static string debugLevelKey = "debugLevelGuid";
		public static string debugLevelGuid
		{
			get => PlayerPrefs.GetString(debugLevelKey, string.Empty);
			set => PlayerPrefs.SetString(debugLevelKey, value);
		}

		private NovelChapter GetDebugLevel()
		{
			return Debug.isDebugBuild ? AssetsHelper.LoadAssetByGuid<NovelChapter>(debugLevelGuid) : null;
		}
	}
}
