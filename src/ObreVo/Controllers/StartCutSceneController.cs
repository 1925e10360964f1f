using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.UI;
using ObreVo.Models.Save;
using UnityEngine;
using Zenject;

namespace ObreVo.Controllers
{
    /// <summary>
    /// Intro shown once to a new player: clicking through marks it seen in the save and goes on.
    /// </summary>
    public class StartCutSceneController : SceneCore
    {
        [Header("Scenes")]
        public SceneField nextScene;

        [Header("View")]
        public Button2D continueButton;

        private UserSaveModel _userData;

        [Inject]
        public void Construct(UserSaveModel userData)
        {
            _userData = userData;
        }

        protected override void OnInitialize()
        {
            continueButton.onClick += ContinueButton_onClick;
        }

        protected override void StartScene()
        {
        }

        private void ContinueButton_onClick()
        {
            continueButton.onClick -= ContinueButton_onClick;
            _userData.file.startCutScene = true;
            _userData.Save();
            loadController.ToScene(nextScene.name);
        }
    }
}
