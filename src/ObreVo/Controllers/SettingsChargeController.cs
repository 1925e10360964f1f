/*
 * Scene controller whose only behaviour is one button that loads the menu scene by its name. The
 * click handler is attached in OnInitialize, and the scene start hook does nothing.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.Scenes.Injecters;
using UnityEngine;
using Engine.Unity.Core.UI;

namespace ObreVo.Controllers
{
    public class SettingsChargeController : SceneCore {

        [Header("Elements")]
        public Button2D toMenuButton;

        [Header("Scene")]

        public SceneField menuScene;

        #region Methods
        protected override void OnInitialize()
        {

            toMenuButton.onClick += ToMenuButton_onClick;
        }

        protected override void StartScene()
        {
           
        }

        private void ToMenuButton_onClick()
        {
            loadController.ToScene(menuScene.name);
        }

        #endregion
    }
}
