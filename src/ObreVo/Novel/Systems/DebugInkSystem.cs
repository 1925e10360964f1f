/*
 * Debug view over the shared ParsedStory. It appends each passage's raw Ink text to a scroll list,
 * then shows either a continue panel or one button per choice. Its public methods let the user
 * advance, skip ahead to the next choice, or pick a choice. Other methods reload the current scene
 * after resetting the level, save and open the novel scene, or return to the debug scene through
 * the injected load controller. It never calls Parse, so it shows Ink's text without ParsedStory's
 * changes.
 */
using System.Collections.Generic;
using Engine.Unity.Core.Scenes;
using Ink.Runtime;
using ObreVo.Models;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Engine.Unity.Core.Loading;

namespace ObreVo.Novel.Systems
{
    public class DebugInkSystem : NovelSystem
    {
        [Header("Elements")]
        public GameObject continueRect;
        
        [Header("Choice")]
        public GameObject choiceRect;
        public List<Button> choiceButtons;

        [Header("Text")]
        public TextMeshProUGUI textPrefab;
        public Transform textScrollContent;

        [Header("Scenes")] 
        public SceneField currentScene;
        public SceneField debugScene;
        public SceneField novelScene;
        public LoadingType loadingType;
        
        private GameInfo _gameInfo;
        private LoadControllerBase _loadController;

        /// <summary>
        /// Zenject injection point for game info and the scene loader.
        /// </summary>
        [Inject]
        public void Construct(GameInfo gameInfo, LoadControllerBase loadController)
        {
            _gameInfo = gameInfo;
            _loadController = loadController;
        }

        /// <summary>
        /// Subscribes first, then shows the passage the story is already on, which no event would
        /// report.
        /// </summary>
        public override void Initialize()
        {
            story.onContinue += Story_onContinue;
            story.onFinished += Story_onFinished;

            Story_onContinue();
        }

        private void UpdateView()
        {
            DeactivateAll();

            if (story.inkStory.currentChoices.Count > 0)
            {
                choiceRect.SetActive(true);
                InitChoices();
            }
            else
            {
                continueRect.SetActive(true);
            }
        }

        /// <summary>
        /// Fills buttons in order; with 3 buttons and 2 choices the third is hidden, and choices
        /// beyond the button count get no button.
        /// </summary>
        private void InitChoices()
        {
            List<Choice> choices = story.inkStory.currentChoices;
            for (int i = 0; i < choiceButtons.Count; i++)
            {
                Button button = choiceButtons[i];
                
                if (i <= choices.Count - 1)
                {
                    button.gameObject.SetActive(true);
                    button.GetComponentInChildren<TextMeshProUGUI>().text = choices[i].text;
                }
                else
                {
                    button.gameObject.SetActive(false);
                }
            }
        }

        private void DeactivateAll()
        {
            continueRect.SetActive(false);
            choiceRect.SetActive(false);
        }

        /// <summary>
        /// Activates the copy so the prefab template itself can stay inactive.
        /// </summary>
        private void AddText(string text)
        {
            TextMeshProUGUI newText = Instantiate(textPrefab, textScrollContent);
            newText.gameObject.SetActive(true);
            newText.text = text;
        }

        private void Story_onContinue()
        {
            AddText(story.inkStory.currentText);

            UpdateView();
        }

        /// <summary>
        /// Hides both panels but keeps the text log visible.
        /// </summary>
        private void Story_onFinished()
        {
            DeactivateAll();
        }

        public void ContinueStory()
        {
            story.Continue();
        }

        /// <summary>
        /// Repeats Continue while Ink can go on and offers no choices, stopping at the first choice
        /// point or the end.
        /// </summary>
        public void ContinueToChoice()
        {
            Story inkStory = story.inkStory;
            while (true)
            {
                story.Continue();

                if (!(inkStory.canContinue && inkStory.currentChoices.Count == 0))
                    break;
            }
        }
        
        /// <summary>
        /// Applies the choice, then continues at once so the next passage is shown.
        /// </summary>
        public void OnChoice(int index)
        {
            story.MakeChoice(index);
            story.Continue();
        }
        
        /// <summary>
        /// Resets the level's progress in game info before reloading the current scene.
        /// </summary>
        public void OnRestart()
        {
            _gameInfo.ReplayNovelLevel();
            _loadController.ToScene(currentScene.name, loadingType);
        }
        
        /// <summary>
        /// Raises the save event before the scene switch, so subscribers store state first.
        /// </summary>
        public void OnSaveAndPlay()
        {
            story.SaveNovel();
            _loadController.ToScene(novelScene.name, loadingType);
        }
        
        public void OnBack()
        {
            _loadController.ToScene(debugScene.name, loadingType);
        }
    }
}
