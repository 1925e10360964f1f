/*
 * A popup window whose buttons report a result that a caller awaits. Construct supplies the
 * awaiter queue, and Initialize subscribes to the buttons and locks them. AwaitResult unlocks the
 * buttons, enqueues this popup and waits. A click stores the result and invokes the queue for this
 * popup, which ends the wait. The buttons lock again on the first result, so later clicks are
 * ignored until the next AwaitResult.
 */
using Engine.Core.Asyncs;
using System.Collections.Generic;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;

namespace Engine.Unity.Core.UI
{
    public class PopupBase : WindowMove
    {
        public TextMeshPro mainTextMesh;
        public TextMeshPro addTextMesh;

        [Header("View Elements")]
        [SerializeField]
        private List<PopupButton> _buttons = new List<PopupButton>();

        private Core.Asyncs.EventAwaiters _eventAwaiters;
        private PopupResult _result;


        public void Construct(Core.Asyncs.EventAwaiters eventAwaiters)
        {
            _eventAwaiters = eventAwaiters;
        }

        public void Initialize()
        {
            foreach (PopupButton button in _buttons)
            {
                button.onResult += Button_onResult;
                button.interactable = false;
                button.buttonAudio?.InitAudio(soundController);
            }
        }

        private void SetInteractable(bool value)
        {
            foreach (PopupButton button in _buttons)
                button.interactable = value;
        }

        private void Button_onResult(PopupResult result)
        {
            SetInteractable(false);
            // The result is stored before Invoke so that it is already set when AwaitResult
            // resumes and returns it.
            _result = result;
            _eventAwaiters.Invoke(this);
        }

        #region API

        public void InitView(string mainText)
        {
            InitView(mainText, null);
        }

        public void InitView(string mainText, string addText)
        {
            mainTextMesh.text = mainText;

            // With no additional text, the additional field keeps its previous content rather than
            // being cleared.
            if (addTextMesh != null && !string.IsNullOrEmpty(addText))
                addTextMesh.text = addText;
        }

        public async Task<PopupResult> AwaitResult()
        {
            SetInteractable(true);
            await _eventAwaiters.Enqueue(this).State;//await popup result
            return _result;
        }

        #endregion
    }
}
