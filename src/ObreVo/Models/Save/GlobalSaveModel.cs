/*
 * Save model for GlobalData; all of its behaviour comes from SaveModel.
 */
using Engine.Unity.Core.Save;

namespace ObreVo.Models.Save
{
	public class GlobalSaveModel : SaveModel<GlobalData>
	{
	}
}
