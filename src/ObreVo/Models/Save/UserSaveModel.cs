/*
 * Creatable save model asset for UserData, with behaviour from SaveModel.
 */
using Engine.Unity.Core.Save;
using UnityEngine;

namespace ObreVo.Models.Save
{
    [CreateAssetMenu(fileName = "UserSaveModel", menuName = "ObreVo/Save/User")]
    public class UserSaveModel : SaveModel<UserData>
    {
    }
}
