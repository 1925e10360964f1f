/*
 * Drives the settings window: buttons open and close it and a rightholders panel through the
 * injected window controller, and a sound switch writes the saved sound flag. Each time that flag
 * changes it is saved and then applied by muting or unmuting the injected sound controller. The
 * saved flag is also applied once in Start.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.Scenes.Injecters;
using Engine.Unity.Core.UI;
using ObreVo.Models.Save;
using ObreVo.Sounds;
using ObreVo.UI;
using UnityEngine;
using Zenject;

namespace ObreVo.Controllers
{
    public class SettingsControllerBase : SceneCore {

        [Header("Base")]
        public Button2D settingsButton;
        public SettingsView settingsView;

        [Header("Rightholders")]

        public Button2D rightholderButton;
        public WindowMove rightholderView;
        public Button2D closeRightholderButton;

        private WindowControllerBase _windowController;
        private ISoundController _soundController;

        private SettingsSaveModel _settingsData;

        #region Zenject

        [Inject]
        public void Construct(WindowControllerBase windowController,
            ISoundController soundController,
            SettingsSaveModel settingsData)
        {
            _windowController = windowController;
            _soundController = soundController;
            _settingsData = settingsData;
        }

        #endregion

        #region Methods
        protected override void OnInitialize()
        {
            settingsButton.onClick += SettingsButton_onClick;
            settingsView.closeButton.onClick += CloseButton_onClick;
            rightholderButton.onClick += RightholderButton_onClick;
            closeRightholderButton.onClick += CloseRightholderButton_onClick;
            // The saved value is set before subscribing, so any change event raised by this
            // initial set does not reach the save handler.
            settingsView.soundSwitch.SetValue(_settingsData.file.soundIsOn);
            settingsView.soundSwitch.onValueChanged += SoundSwitch_onValueChanged;
        }

        /// <summary>
        /// Applies the saved sound state once at startup, since the switch handler only runs on
        /// later changes.
        /// </summary>
        private void Start()
        {
            UpdateSoundSettings();
        }

        protected override void StartScene()
        {
           
        }

        private void SettingsButton_onClick()
        {
            _windowController.Show<SettingsView>(settingsView);
        }

        private void CloseButton_onClick()
        {
            _windowController.Hide<SettingsView>(settingsView, HideType.Full);
        }

        private void RightholderButton_onClick()
        {
            _windowController.Show(rightholderView);
        }

        private void CloseRightholderButton_onClick()
        {
            // Closing the rightholders panel shows the settings view again instead of hiding
            // anything.
            _windowController.Show(settingsView);
        }

        private void SoundSwitch_onValueChanged(bool isOn)
        {
            _settingsData.file.soundIsOn = isOn;
            // The flag is saved before the sound controller is updated, so the stored value
            // matches what is heard.
            _settingsData.Save();
            UpdateSoundSettings();
        }

        private void UpdateSoundSettings()
        {
            if (_settingsData.file.soundIsOn)
                _soundController.Unmute();
            else
                _soundController.Mute();
        }

        #endregion

        #region Unity

        /// <summary>
        /// Drops the injected service references when this object is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            _windowController = null;
            _soundController = null;
        }

        #endregion
    }
}
