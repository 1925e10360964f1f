/*
 * Chapter card on the main menu. It shows a chapter's image, number and name, and forwards presses
 * of its start button as an onClick event that carries the card itself. It switches between
 * active, locked and finished looks through separate state components, and two of these also
 * return tweens that callers can await. Init and the state methods are virtual, so subclasses can
 * extend them.
 */
using DG.Tweening;
using ObreVo.MainMenu.Models;
using ObreVo.Models;
using ObreVo.Sounds;
using TMPro;
using Engine.Unity.Core.UI;
using UnityEngine;

namespace ObreVo.MainMenu.UI
{
    public class MenuUIElement : MonoBehaviour
    {
        public delegate void MenuUIDelegate(MenuUIElement uiElement);

        /// <summary>
        /// Starting with an empty handler lets StartButton_onClick raise the event without a null
        /// check, even when nothing has subscribed.
        /// </summary>
        public event MenuUIDelegate onClick = (a) => { };

        [Header("Base Sprites")]
        public SpriteRenderer chapterImage;

        public SpriteRenderer chapterNumberBg;

        [Header("Text Elements")]
        public TextMeshPro chapterNumberText;

        public TextMeshPro chapterNameText;

        public TextMeshPro chapterDescText;

        [Header("Other Elements")]
        public Button2D startButton;

        public GameObject lockLayer;

        public Transform finishPrint;

        [Header("States")]
        public ActiveMenuElementState activeState;

        public LockMenuElementState lockState;

        public FinishMenuElementState finishState;
        
        /// <summary>
        /// Set by Init; the menu checks its type to decide what a click on the current card opens.
        /// </summary>
        public LevelModelBase level { get; private set; }

        private void Awake()
        {
            // Subscribed once per card and never removed.
            startButton.onClick += StartButton_onClick;
        }

        public void InitAudio(ISoundController soundController)
        {
            // The button's audio needs the sound controller; MainMenuManager passes it right after
            // Init.
            startButton.buttonAudio.InitAudio(soundController);
        }

        private void StartButton_onClick()
        {
            onClick(this);
        }

        /// <summary>
        /// The chapter number is shown as given; the caller passes a one-based number.
        /// </summary>
        public virtual void Init(MenuElementBase menuElement, int chapterNumber, PlayerGender gender)
        {
            level = menuElement.level;
            chapterImage.sprite = menuElement.GetLevelImage(gender);
            chapterNumberText.text = chapterNumber.ToString();
            chapterNameText.text = menuElement.level.levelName;
        }

        /// <summary>
        /// The tween is returned so callers can await the activation before going on.
        /// </summary>
        public virtual Tween SetActiveTween()
        {
            return activeState.ActivateTween();
        }

        public virtual void Lock()
        {
            lockState.Activate();
        }
        
        public virtual void SetFinished()
        {
            finishState.Activate();
        }

        public virtual Tween SetFinishedTween()
        {
            return finishState.ActivateTween();
        }
        
    }
}
