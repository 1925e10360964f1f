/*
 * Creatable save model asset for SettingsData, with all behaviour from SaveModel.
 */
using Engine.Unity.Core.Save;
using UnityEngine;

namespace ObreVo.Models.Save
{
	[CreateAssetMenu(fileName = "SettingsSaveModel", menuName = "ObreVo/Save/Settings")]
	public class SettingsSaveModel : SaveModel<SettingsData>
	{
	}
}
