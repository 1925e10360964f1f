/*
 * Controls the defender widget: it is shown only when GameInfo reports the defender as available,
 * and then it displays charge progress and wires the charge button. A full defender makes the
 * button non-interactable and swaps its material. A click shows a popup when the defender is full
 * and otherwise loads the charging scene.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.UI;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Models;
using ObreVo.Novel.Systems;
using ObreVo.Systems;
using Zenject;
using ObreVo.MainMenu.UI;
using UnityEngine;

namespace ObreVo.MainMenu.Controllers
{
    public class DefenderController : SceneCore
    {
        [Header("View")]
        public DefenderView defenderView;

        [Header("Scene")]
        public SceneField defenderChargeScene;

        [Header("Popup Message")]
        [TextArea]
        public string fullChargeMessage;

        private GameInfo _gameInfo;
        private PopupController _popupController;

        [Inject]
        public void Construct(GameInfo gameInfo, PopupController popupController)
        {
            _gameInfo = gameInfo;
            _popupController = popupController;
        }

        protected override void OnInitialize()
        {
            // When unavailable, the view is hidden and no click handler is subscribed.
            bool isAvailable = _gameInfo.IsDefenderAvailable();
            defenderView.gameObject.SetActive(isAvailable);

            if (isAvailable)
            {
                defenderView.progress.SetProgress(_gameInfo.defenderCharges, _gameInfo.maxDefenderCharges, false);

                if (_gameInfo.isDefenderFull)
                {
                    // The handler below is still subscribed when full, and ChargeButton_onClick
                    // checks isDefenderFull again at click time.
                    defenderView.chargeButton.SetInteractable(false);
                    defenderView.chargeButton.sprite.material = defenderView.deactiveButtonMaterial;
                }

                defenderView.chargeButton.onClick += ChargeButton_onClick;
            }
        }

        private void ChargeButton_onClick()
        {
            // This reads the current GameInfo state at click time, not the state seen during
            // initialization.
            if (_gameInfo.isDefenderFull)
            {
                _popupController.Show(fullChargeMessage, HideType.Full);
            }
            else
            {
                loadController.ToScene(defenderChargeScene.name);
            }
        }

        protected override void StartScene()
        {
        }

        /// <summary>
        /// Drops the injected popup controller reference when this object is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            _popupController = null;
        }
    }
}
