/*
 * Shared path strings for location images and the audio model folder.
 */
using UnityEngine;

namespace ObreVo.Models
{
	public static class PathInfo
	{
		public static readonly string LocationImages = "NovelLocations";
		public static readonly string AudioModel = "Assets/Models/Sounds";
	}
}
