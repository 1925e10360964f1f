/*
 * Menu-side settings controller: one button opens a confirmation popup before starting a new game,
 * another loads the license scene. A Yes answer clears the saved user data and loads the start
 * scene. Any other answer shows the settings view again.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.UI;
using ObreVo.Models.Save;
using ObreVo.UI;
using UnityEngine;
using Zenject;

namespace ObreVo.Controllers
{
    public class SettingsMenuController : SceneCore {

        [Header("Elements")]
        public Button2D newGameButton;
        public Button2D licenseButton;
        public SettingsView settingsView;

        [Header("Text")]
        [TextArea]
        public string alertTextTitle;

        [TextArea]
        public string alertTextDesc;

        [Header("Scene")]

        public SceneField startScene;
        public SceneField licenseScene;

        private WindowControllerBase _windowController;
        private PopupController _popupController;

        private UserSaveModel _userData;

        #region Zenject

        [Inject]
        public void Construct(WindowControllerBase windowController,
            PopupController popupController,
            UserSaveModel userData)
        {
            _windowController = windowController;
            _popupController = popupController;
            _userData = userData;
        }

        #endregion

        #region Methods

        protected override void OnInitialize()
        {
            newGameButton.onClick += NewGameButton_onClick;
            licenseButton.onClick += LicenseButton_onClick;
        }

        protected override void StartScene()
        {         
        }

        /// <summary>
        /// async void, because it is an event handler; it waits for the popup's answer before
        /// choosing what to do.
        /// </summary>
        private async void NewGameButton_onClick()
        {
            var result = await _popupController.ShowAlert(alertTextTitle, 
                alertTextDesc, HideType.Soft);

            // Any result other than Yes, including a cancel or dismiss, reopens the settings view.
            if (result == PopupResult.Yes)
                StartNewGame();
            else
                _windowController.Show(settingsView);
        }

        private void LicenseButton_onClick()
        {
            loadController.ToScene(licenseScene.name);
        }

        private void StartNewGame()
        {
            // User data is cleared before the start scene is requested, so that scene begins from
            // an empty save.
            _userData.ClearData();
            loadController.ToScene(startScene.name);
        }

        private void OnDestroy()
        {
            _windowController = null;
            _popupController = null;
        }

        #endregion
    }
}
