using System;
using Engine.Unity.Core.UI;
using UnityEngine;

namespace ObreVo.UI
{
    /// <summary>
    /// On/off switch: a click flips it and reports the new value; SetValue only shows a value.
    /// </summary>
    public class ToggleSwitch : MonoBehaviour
    {
        public event Action<bool> onValueChanged = delegate { };

        [Header("Elements")]
        public Button2D button;
        public GameObject onView;
        public GameObject offView;

        private bool _isOn;

        private void Awake()
        {
            button.onClick += Button_onClick;
        }

        public void SetValue(bool value)
        {
            _isOn = value;
            onView.SetActive(value);
            offView.SetActive(!value);
        }

        private void Button_onClick()
        {
            SetValue(!_isOn);
            onValueChanged(_isOn);
        }
    }
}
