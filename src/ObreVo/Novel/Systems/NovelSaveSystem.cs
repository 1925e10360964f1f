using System.Collections.Generic;
using Engine.Unity.Models;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Models;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Systems
{
    /// <summary>
    /// Keeps the chapter in the user save: the story restarts from the saved ink state and level
    /// data, and both are written back at every step, choice and explicit save, with the chapter's
    /// progress vars that the story has set.
    /// </summary>
    public class NovelSaveSystem : NovelSystem
    {
        [Header("Ink variables kept across chapters")]
        public ScriptableValue[] variables = new ScriptableValue[0];

        private UserSaveModel _userData;
        private GlobalSaveModel _globalData;
        private GameInfo _gameInfo;

        [Inject]
        public void Construct(UserSaveModel userData, GlobalSaveModel globalData, GameInfo gameInfo)
        {
            _userData = userData;
            _globalData = globalData;
            _gameInfo = gameInfo;
        }

        public void InitStory(ParsedStory parsedStory)
        {
            InsertStory(parsedStory);
            UserData file = _userData.file;
            if (file.novelVariables == null)
            {
                file.novelVariables = new Dictionary<string, object>();
            }

            // The level data is shared, not copied: what the story parses goes straight into the save.
            story.saveData = file.novelLevel;
            if (string.IsNullOrEmpty(file.novelLevel.storyJsonState))
            {
                // A new chapter starts from the variables the chapters before it left, and keeps
                // them for a replay.
                foreach (var variable in variables)
                {
                    if (file.novelVariables.TryGetValue(variable.name, out object value))
                        story.inkStory.variablesState[variable.name] = value;
                }
                file.novelLevel.startNovelVariables = new Dictionary<string, object>(file.novelVariables);
            }
            else
            {
                story.inkStory.state.LoadJson(file.novelLevel.storyJsonState);
            }

            story.onContinue += Save;
            story.onMakeChoice += Story_onMakeChoice;
            story.onSaveNovel += Save;
        }

        /// <summary>
        /// Runs after the first step, so a chapter left on its first line is kept too.
        /// </summary>
        public override void Initialize()
        {
            Save();
        }

        private void Story_onMakeChoice(int choiceIndex)
        {
            Save();
        }

        private void Save()
        {
            UserData file = _userData.file;
            file.novelLevel.storyJsonState = story.inkStory.state.ToJson();
            foreach (var variable in variables)
            {
                file.novelVariables[variable.name] = story.inkStory.variablesState[variable.name];
            }
            _userData.Save();
            SaveProgress();
        }

        /// <summary>
        /// A progress var is reached once the ink variable of the same name is true or a number
        /// other than 0; it is kept in the global save, so it outlives a new game.
        /// </summary>
        private void SaveProgress()
        {
            List<string> progressVars = _globalData.file.progressVars;
            bool isChanged = false;
            foreach (var progressVar in _gameInfo.GetCurrentLevel().progressVars)
            {
                object value = story.inkStory.variablesState[progressVar.name];
                bool isSet = value is bool flag ? flag : value is int number ? number != 0 : value is float real && real != 0f;
                if (isSet && !progressVars.Contains(progressVar.name))
                {
                    progressVars.Add(progressVar.name);
                    isChanged = true;
                }
            }

            if (isChanged)
            {
                _globalData.Save();
            }
        }
    }
}
