/*
 * Holds scene references for a defender progress view, its charge button and a deactivated-button
 * material; no behaviour.
 */
using Engine.Unity.Core.UI;
using ObreVo.Novel.UI;
using UnityEngine;

namespace ObreVo.MainMenu.UI
{
    public class DefenderView : MonoBehaviour
    {
        public DefenderProgress progress;
        
        public Button2D chargeButton;

        public Material deactiveButtonMaterial;
    }
}
