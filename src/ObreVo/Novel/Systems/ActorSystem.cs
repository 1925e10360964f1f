/*
 * Drives one speaker view from the story steps. Each step, Prepare decides whether this actor type
 * holds the step. ParseEvents then turns that into show, emotion and text events, or into a single
 * hide event once the step passes to someone else. _isShown remembers whether the view is up, so
 * show and hide fire only when the speaker changes.
 */
using ObreVo.Models;
using ObreVo.Novel.Events;
using ObreVo.Novel.Models;
using ObreVo.Novel.UI;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Systems
{
    /// <summary>
    /// Shows the lines of one kind of speaker in its own view, and hides the view when a step
    /// belongs to someone else.
    /// </summary>
    public class ActorSystem : StateSystem
    {
        [Header("Actor")]
        public ActorType actorType;
        public ActorNovelView actorView;

        private GameInfo _gameInfo;
        private NovelResourceContainer _resourceContainer;
        /// <summary>
        /// Example: steps by this actor, this actor, then another give a show event on the first,
        /// none on the second and a hide on the third.
        /// </summary>
        private bool _isShown;

        [Inject]
        public void ConstructActor(GameInfo gameInfo, NovelResourceContainer resourceContainer)
        {
            _gameInfo = gameInfo;
            _resourceContainer = resourceContainer;
        }

        public override bool IsValidStory()
        {
            return !story.isHaveChoices && IsValidActor();
        }

        protected bool IsValidActor()
        {
            return story.actorSingle.type == actorType;
        }

        public override void ParseEvents()
        {
            if (!isActiveState)
            {
                if (_isShown)
                {
                    _isShown = false;
                    CreateEvent<ActorHideEvent>(NovelEventType.ActorHide).Construct(actorView);
                }
                return;
            }

            // Set before the emotion event is made, because ChangeEmotion takes the sprite from
            // this actor's emotions.
            actorView.InitActor(story.actorSingle);
            if (!_isShown)
            {
                _isShown = true;
                CreateEvent<ActorShowEvent>(NovelEventType.ActorShow).Construct(actorView);
            }
            CreateEvent<ActorChangeEmotionEvent>(NovelEventType.ActorChangeEmotion).Construct(actorView, story.actorEmotion);
            CreateActionEvent(NovelEventType.TextBlockChangeText, ShowText);
        }

        /// <summary>
        /// The hide event of an inactive actor view is kept.
        /// </summary>
        protected override void AddEvent(NovelEvent novelEvent)
        {
            // Skips the StateSystem filter; while inactive, ParseEvents creates only the hide
            // event, so nothing else gets through.
            events.Add(novelEvent);
        }

        private void ShowText()
        {
            string chatTag = story.saveData.chatTag;
            // No chat tag gives an empty line, and a tag with no chat name found falls back to the
            // tag itself.
            string chatName = string.IsNullOrEmpty(chatTag) ? string.Empty : _resourceContainer.GetChatName(chatTag) ?? chatTag;

            actorView.textBlock.InitNameAndAdditional(_gameInfo.GetActorName(story.actorSingle), chatName);
            actorView.textBlock.InitMainText(story.currentText.Trim());
            actorView.textBlock.ExpandTextArea(true);
            actorView.textBlock.ShowText();
        }
    }
}
