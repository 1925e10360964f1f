/*
 * Shows the end-of-mission results for the card game and passes the outcome back to the novel.
 * Initialize hides the view, wires the two buttons and sets each faction element's gender.
 * OnPrepareEnter fills each element with its progress value and matching result info. OnEnter then
 * plays their animations one after another, running the finish tutorial around them. Continue
 * writes relationship-point changes into the saved Ink story and loads the novel scene, while
 * Replay only fires a restart signal.
 */
using DG.Tweening;
using Engine.Unity.Core.Asyncs;
using Engine.Unity.Core.Loading;
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.UI;
using Ink.Runtime;
using ObreVo.Card.Models;
using ObreVo.Card.Signals;
using ObreVo.Card.Tutorial;
using ObreVo.Card.UI;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Models;
using ObreVo.Novel.Systems;
using Zenject;
using UnityEngine;
using Button2D = Engine.Unity.Core.UI.Button2D;

namespace ObreVo.Card.State
{
    public class CardFinishState : CardState
    {
        [Header("Main")]
        public GameObject view;
        public FactionFinishElement[] factionElements;
        
        [Header("Info")]
        public ResultCardInfos viewInfo;

        [Header("Ink function")]
        public RelPointsFunction relPointsFunction;

        [Header("Ink Systems")]
        public BindFunctionSystem bindFunctionSystem;

        [Header("Buttons")]
        public Button2D continueButton;
        public Button2D replayButton;

        [Header("Tutorial")]
        public CardChatTutorial tutorial;

        [Header("Scenes")]
        public SceneField novelScene;
        
        /// <summary>
        /// Set by Construct; Initialize reads _gameInfo, so injection must have happened before
        /// Initialize runs.
        /// </summary>
        private LoadControllerBase _loadController;
        private GameInfo _gameInfo;
        private UserSaveModel _userData;
        private SignalBus _signalBus;

        [Inject]
        public void Construct(
            LoadControllerBase loadController,
            GameInfo gameInfo,
            UserSaveModel userSave,
            SignalBus signalBus)
        {
            _loadController = loadController;
            _gameInfo = gameInfo;
            _userData = userSave;
            _signalBus = signalBus;
        }
        
        public override void Initialize()
        {
            view.gameObject.SetActive(false);
            
            continueButton.onClick += ContinueButton_onClick;
            replayButton.onClick += ReplayButton_onClick;

            foreach (var factionElement in factionElements)
            {
                factionElement.InitGender(_gameInfo.playerGender);
            }
        }

        /// <summary>
        /// This state is only entered once missionInfo reports the mission as finished.
        /// </summary>
        public override bool ValidateState()
        {
            return missionInfo.IsFinished();
        }

        public override void OnPrepareEnter()
        {
            view.SetActive(true);
            
            foreach (var factionElement in factionElements)
            {
                // Value and result type are both looked up by the element's faction, so each
                // element shows only its own faction's outcome.
                var value = missionInfo.GetOutcomeProgress(factionElement.factionType);
                var type = missionInfo.GetResultType(factionElement.factionType);
                var resultInfo = GetViewInfo(type);
                factionElement.InitValue(value, resultInfo);
                // ResetElement runs after InitValue, so the animation later built by Show starts
                // from the reset state with the new values already set.
                factionElement.ResetElement();
            }
        }

        /// <summary>
        /// The tutorial is prepared before the animation and only run after the whole sequence
        /// completes. Because the method is async void, any exception after the await is not seen
        /// by the caller.
        /// </summary>
        public override async void OnEnter()
        {
            tutorial.PrepareFinishTutorial();
            await Show();
            tutorial.RunFinishTutorial();
        }

        private Tween Show()
        {
            var sequence = DOTween.Sequence();
            foreach (var factionElement in factionElements)
            {
                // Append chains the tweens end to end: three elements of 0.5 s each give a 1.5 s
                // sequence.
                sequence.Append(factionElement.Animate());
            }

            return sequence;
        }

        /// <summary>
        /// Returns the first ResultInfo whose type matches, or null if none does;
        /// UpdateRelPointsInStory reads info.changeValue without a null check, so a missing type
        /// would fail there.
        /// </summary>
        private ResultInfo GetViewInfo(ProgressType type)
        {
            foreach (var info in viewInfo.ResultViewInfos)
            {
                if (info.type == type)
                {
                    return info;
                }
            }

            return null;
        }

        private void ContinueButton_onClick()
        {
            UpdateStoryAndSave();
            _loadController.ToScene(novelScene.name);
        }

        private void UpdateStoryAndSave()
        {
            var currentLevel = _gameInfo.GetCurrentLevel();
            var inkJsonAsset = currentLevel.inkJsonAsset;
            var jsonState = _userData.file.novelLevel.storyJsonState;
            // A fresh Story is built from the level's compiled Ink JSON, and the saved state is
            // loaded before any change so the edits apply to the player's actual progress.
            var story = new Story(inkJsonAsset.text);
            story.state.LoadJson(jsonState);
            UpdateRelPointsInStory(story);
            _userData.file.novelLevel.storyJsonState = story.state.ToJson();
            // The card chat name is cleared before saving.
            _userData.file.novelLevel.cardChatName = null;
            _userData.Save();
        }

        private void UpdateRelPointsInStory(Story story)
        {
            // Functions are bound before ChangeRelPoints is called on the story.
            bindFunctionSystem.BindFunctions(story);
            foreach (var factionElement in factionElements)
            {
                var progressType = missionInfo.GetResultType(factionElement.factionType);
                var info = GetViewInfo(progressType);
                var fractionInfo = factionElement.fractionModel.GetByGender(_gameInfo.playerGender);
                var name = fractionInfo.scriptableValue.name;
                relPointsFunction.ChangeRelPoints(story, name, info.changeValue);
                // The variable's new value is copied into the save under the faction's name,
                // replacing any earlier entry for that name.
                _userData.file.novelVariables[name] = story.variablesState[name];
            }
        }
        
        private void ReplayButton_onClick()
        {
            // Replay only fires the restart signal; this class does not hide the view or reset the
            // elements here.
            _signalBus.Fire<CardRestartSignal>();
        }
        
        public override void OnExit()
        {
            view.SetActive(false);
        }
    }
}
