/*
 * Creates one live copy of each of five popup prefabs and shows them on request with the given
 * text. In Awake, each prefab is cloned under this object, given the event awaiters and sound
 * controller, and deactivated. Each show call fills in the popup's text, opens it through the
 * window controller, waits for the popup's result, and then hides it with the requested hide type.
 * The Show overloads start this sequence and do not wait for it, while ShowAwait, ShowAlert and
 * ShowPopupOk return the popup's result once it has been hidden.
 */
using System;
using System.Threading.Tasks;
using Engine.Core.Asyncs;
using Engine.Unity.Core.Asyncs;
using ObreVo.Sounds;
using UnityEngine;
using Zenject;

namespace Engine.Unity.Core.UI
{
    public class PopupController : MonoBehaviour
    {
        /// <summary>
        /// These fields hold prefabs as assigned in the inspector until Awake replaces each one
        /// with its own instance.
        /// </summary>
        public PopupBase popupSimple;
        public PopupBase popupDoubleText;
        public PopupBase popupAlert;
        public PopupBase popupAlertTitle;
        public PopupBase popupOk;

        private WindowControllerBase _windowController;
        private EventAwaiters _eventAwaiters;
        private ISoundController _soundController;

        /// <summary>
        /// Awake uses the injected awaiters and sound controller, so this must run before Awake.
        /// </summary>
        [Inject]
        public void Construct(WindowControllerBase windowController,
            EventAwaiters eventAwaiters,
            ISoundController soundController)
        {
            _windowController = windowController;
            _eventAwaiters = eventAwaiters;
            _soundController = soundController;
        }

        private void Awake()
        {
            // Every later show call uses the instance stored here, so each popup kind has one
            // shared copy.
            popupSimple = InitPopup(popupSimple);
            popupDoubleText = InitPopup(popupDoubleText);
            popupAlert = InitPopup(popupAlert);
            popupAlertTitle = InitPopup(popupAlertTitle);
            popupOk = InitPopup(popupOk);
        }

        private PopupBase InitPopup(PopupBase popupPrefab)
        {
            // The copy is parented to this object's transform.
            var popup = Instantiate(popupPrefab, transform);
            popup.Construct(_eventAwaiters);
            // The copy starts hidden, and only the window controller's Show makes it visible.
            popup.gameObject.SetActive(false);
            popup.InitAudio(_soundController);
            popup.Initialize();

            return popup;
        }

        public void Show(string mainText, HideType hideType = HideType.Full)
        {
            ShowPopup(popupSimple, mainText, null, hideType);
        }

        public void Show(string mainText, string additionalText, HideType hideType = HideType.Full)
        {
            ShowPopup(popupDoubleText, mainText, additionalText, hideType);
        }

        /// <summary>
        /// Because this method is async void, callers cannot await it or catch its exceptions, and
        /// the popup's result is thrown away.
        /// </summary>
        private async void ShowPopup(PopupBase popup, string mainText, string addText, HideType hideType)
        {
            popup.InitView(mainText, addText);
            await _windowController.Show(popup);

            await popup.AwaitResult();

            // The popup is hidden only after AwaitResult completes.
            await _windowController.Hide(popup, hideType);
        }

        public async Task<PopupResult> ShowAwait(string mainText, HideType hideType = HideType.Full)
        {
            return await ShowPopupAwait(popupSimple, mainText, null, hideType);
        }

        public async Task<PopupResult> ShowAwait(string mainText, string additionalText, HideType hideType = HideType.Full)
        {
            return await ShowPopupAwait(popupDoubleText, mainText, additionalText, hideType);
        }

        public async Task<PopupResult> ShowAlert(string mainText, HideType hideType = HideType.Full)
        {
            return await ShowPopupAwait(popupAlert, mainText, null, hideType);
        }

        /// <summary>
        /// With additional text, the title variant is used instead of popupAlert.
        /// </summary>
        public async Task<PopupResult> ShowAlert(string mainText, string additionalText, HideType hideType = HideType.Full)
        {
            return await ShowPopupAwait(popupAlertTitle, mainText, additionalText, hideType);
        }

        public async Task<PopupResult> ShowPopupOk(string mainText, string additionalText, HideType hideType = HideType.Full)
        {
            return await ShowPopupAwait(popupOk, mainText, additionalText, hideType);
        }

        private async Task<PopupResult> ShowPopupAwait(PopupBase popup, string mainText, string addText, HideType hideType)
        {
            popup.InitView(mainText, addText);
            await _windowController.Show(popup);

            // The result is held here so it can still be returned after the hide animation
            // finishes.
            var result = await popup.AwaitResult();

            await _windowController.Hide(popup, hideType);

            return result;
        }
    }
}
