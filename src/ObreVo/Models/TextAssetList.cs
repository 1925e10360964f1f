/*
 * Asset holding an ordered list of text assets. Lookup by index returns null when the index is out
 * of range. Refresh removes missing or destroyed entries, which shifts later indices down.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ObreVo.Models
{
	[CreateAssetMenu(fileName = "TextAssetList", menuName = "ObreVo/TextAssetList")]
	public class TextAssetList : ScriptableObject
	{
		public List<TextAsset> textAssets = new List<TextAsset>();
		
		public void Refresh()
		{
			textAssets.RemoveAll(t => t == null);
		}

		public TextAsset GetTextAsset(int textIndex)
		{
			return textIndex >= 0 && textIndex < textAssets.Count ? textAssets[textIndex] : null;
		}

		public int GetCountTextAsset()
		{
			return textAssets.Count;
		}
	}
}
