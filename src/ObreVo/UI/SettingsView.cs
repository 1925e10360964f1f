/*
 * Settings window elements: a close button and a sound on/off switch.
 */
using Engine.Unity.Core.UI;
using UnityEngine;

namespace ObreVo.UI
{
    public class SettingsView : WindowMove
    {
        [Header("Elements")]
        public Button2D closeButton;
        public ToggleSwitch soundSwitch;
    }
}
