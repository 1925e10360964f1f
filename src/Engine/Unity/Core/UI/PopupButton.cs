/*
 * Turns each click into its inspector-chosen result and raises onResult with it. The handler is
 * attached in Awake after the base Awake.
 */
using UnityEngine;

namespace Engine.Unity.Core.UI
{
    public class PopupButton : Button2D
    {
        [Header("Click Result")]
        public PopupResult clickResult;

        public event OnPopupResultDelegate onResult = (a) => { };


        protected override void Awake()
        {
            base.Awake();
            onClick += Button_onClick;
        }

        private void Button_onClick()
        {
            onResult(clickResult);
        }

        public delegate void OnPopupResultDelegate(PopupResult result);
    }
}
