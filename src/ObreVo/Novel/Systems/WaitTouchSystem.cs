/*
 * Holds the story until the screen is touched. ParseEvents ties a wait event to a fresh
 * AsyncState. When the event starts, a TouchSignal subscription and the arm prompt begin. The
 * first touch then unsubscribes, detaches the event, completes and clears the state, and stops the
 * prompt.
 */
using Engine.Core.Asyncs;
using ObreVo.Novel.Events;
using Zenject;
using ObreVo.Novel.Signals;
using ObreVo.Novel.UI;

namespace ObreVo.Novel.Systems
{
    public class WaitTouchSystem : StateSystem
    {
        public ArmTouchView armTouchView;

        private WaitActionEvent _waitEvent;
        private AsyncState _asyncState;
        private SignalBus _signalBus;

        [Inject]
        public void Construct(SignalBus signalBus)
        {
            _signalBus = signalBus;
        }

        public override bool IsValidStory()
        {
            // Valid for every story, so this wait is set up whatever the story holds.
            return true;
        }

        public override void ParseEvents()
        {
            _asyncState = new AsyncState();
            _waitEvent = CreateEvent<WaitActionEvent>(NovelEventType.WaitContinueTouch);
            _waitEvent.Construct(_asyncState);
            _waitEvent.onStart += WaitEvent_onStart;
        }

        private void WaitEvent_onStart()
        {
            _signalBus.Subscribe<TouchSignal>(TouchScreenHandler);
            armTouchView.StartWaiting();
        }

        private void TouchScreenHandler()
        {
            // Unsubscribed first, so only one touch completes the wait.
            _signalBus.Unsubscribe<TouchSignal>(TouchScreenHandler);
            ClearEvent();
            _asyncState.Complete();
            _asyncState = null;
            armTouchView.StopWaiting();
        }

        private void ClearEvent()
        {
            if (_waitEvent == null)
            {
                return;
            }

            _waitEvent.onStart -= WaitEvent_onStart;
            _waitEvent = null;
        }

        private void OnDestroy()
        {
            // TryUnsubscribe is used because the subscription may not exist if no wait started or
            // a touch already ended it.
            _signalBus.TryUnsubscribe<TouchSignal>(TouchScreenHandler);
            ClearEvent();
        }
    }
}
