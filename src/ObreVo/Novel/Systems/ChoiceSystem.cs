/*
 * Runs a story's choice step. ParseEvents sets up the view, registers awaitable show and hide
 * events, and ties a wait event to a fresh AsyncState. Once the wait event starts, clicks from the
 * view are handled; if the story has a timed choice, a timer started when showing finishes is
 * ticked every FixedUpdate and, on expiry, picks the last current choice. A click and the timer
 * both end in AsyncComplete, which removes listeners and the timer and then completes and clears
 * the shared AsyncState.
 */
using DG.Tweening;
using Engine.Core.Asyncs;
using Engine.Unity.Core.Asyncs;
using ObreVo.Models;
using ObreVo.Novel.Events;
using ObreVo.Novel.Signals;
using ObreVo.Novel.UI;
using Zenject;
using Engine.Unity.Core.Mathl;
using Engine.Unity.Core.TimeUtils;
using System.Threading.Tasks;

namespace ObreVo.Novel.Systems
{
    public class ChoiceSystem : StateSystem
    {
        public ChoiceView choiceView;
        /// <summary>
        /// Seconds a timed choice runs before the last choice is taken automatically.
        /// </summary>
        public float choiceTimer = 7f;

        private AsyncState _asyncState;
        private WaitActionEvent _waitEvent;
        private TimeLerp _timer;

        private GameInfo _gameInfo;
        private SignalBus _signalBus;

        private Tween _hideTween;

        [Inject]
        public void Construct(GameInfo gameInfo, SignalBus signalBus)
        {
            _gameInfo = gameInfo;
            _signalBus = signalBus;
        }

        public override void Initialize()
        {
            choiceView.onFinishShow += ChoiceView_onFinishShow;
        }

        private void FixedUpdate()
        {
            TickTimer();
        }

        public override bool IsValidStory()
        {
            return story.isHaveChoices;
        }

        public override void ParseEvents()
        {
            var useDefender = _gameInfo.IsDefenderUsedInChoice(story.choicePath);
            choiceView.Init(story, useDefender);
            CreateAwaitEvent(NovelEventType.ChoiceShow, ShowChoices);
            CreateAwaitEvent(NovelEventType.ChoiceHide, HideChoices);

            _asyncState = new AsyncState();
            _waitEvent = CreateEvent<WaitActionEvent>(NovelEventType.WaitMakeChoice);
            _waitEvent.Construct(_asyncState);
            _waitEvent.onStart += WaitEvent_onStart;
        }

        private async Task ShowChoices()
        {
            // A hide tween still running from HideChoices is awaited first, so the show does not
            // overlap it.
            if (_hideTween != null)
            {
                await _hideTween;
            }
            _signalBus.Fire<ChoiceShowSignal>();
            await choiceView.Show();
        }

        private async Task HideChoices()
        {
            // Kept in a field so ShowChoices can wait on it, and set back to null once it has
            // finished.
            _hideTween = choiceView.Hide();
            await _hideTween;
            _hideTween = null;
        }

        private void WaitEvent_onStart()
        {
            // Clicks are only handled after the wait event starts; ClearListeners removes this
            // handler again.
            choiceView.onChoice += ChoiceView_onChoice;
        }

        private void ChoiceView_onChoice(int index)
        {
            story.MakeChoice(index);
            AsyncComplete();
        }

        private void ChoiceView_onFinishShow()
        {
            if (!story.hasChoiceWithTimer)
            {
                return;
            }

            // Runs from 0 to 1 over choiceTimer seconds; with the default 7, progress is 0.5 after
            // 3.5 seconds.
            _timer = new TimeLerp();
            _timer.SetValues(0, 1, choiceTimer);
        }

        private void TickTimer()
        {
            if (_timer == null)
            {
                return;
            }

            // Null after AsyncComplete has run, so a finished timer cannot complete the state a
            // second time.
            if (_asyncState == null)
            {
                return;
            }

            if (_timer.isFinished)
            {
                // On expiry the last current choice is taken, e.g. index 2 when three choices are
                // shown.
                story.MakeChoice(story.inkStory.currentChoices.Count - 1);
                AsyncComplete();
            }
            else
            {
                // The bar drains as time passes: a timer progress of 0.25 shows 0.75.
                choiceView.timer.progressBar.progress = Mathl.OneMinus(_timer.progress);
            }
        }

        private void AsyncComplete()
        {
            // Listeners and the timer are dropped before the state completes, so no click or tick
            // can re-enter after completion.
            ClearListeners();
            _timer = null;
            _asyncState.Complete();
            _asyncState = null;
        }

        private void ClearListeners()
        {
            // Removing a handler that was never added does nothing in C#, so this is harmless if
            // the wait never started.
            choiceView.onChoice -= ChoiceView_onChoice;

            if (_waitEvent == null)
            {
                return;
            }

            _waitEvent.onStart -= WaitEvent_onStart;
            _waitEvent = null;
        }

        private void OnDestroy()
        {
            ClearListeners();
        }
    }
}
