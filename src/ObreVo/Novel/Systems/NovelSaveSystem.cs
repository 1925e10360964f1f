using System.Collections.Generic;
using Engine.Unity.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Models;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Systems
{
    /// <summary>
    /// Keeps the chapter in the user save: the story restarts from the saved ink state and level
    /// data, and both are written back at every step, choice and explicit save.
    /// </summary>
    public class NovelSaveSystem : NovelSystem
    {
        [Header("Ink variables kept across chapters")]
        public ScriptableValue[] variables = new ScriptableValue[0];

        private UserSaveModel _userData;

        [Inject]
        public void Construct(UserSaveModel userData)
        {
            _userData = userData;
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
        }
    }
}
