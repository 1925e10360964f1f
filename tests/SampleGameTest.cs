using System;
using Example;
using ObreVo.Models.Save;

namespace Tests
{
    /// <summary>
    /// Starts the example's sample game from its first scene on a prepared save, as a player
    /// would, and drives it with the example's commands.
    /// </summary>
    public abstract class SampleGameTest : GameTest
    {
        protected void StartGame(Action<UserData> prepareUser = null, Action<GlobalData> prepareGlobal = null)
        {
            Prepare<UserSaveModel, UserData>("user_save", prepareUser);
            Prepare<GlobalSaveModel, GlobalData>("global_save", prepareGlobal);
            SampleGame.Start(dataPath);
        }

        private void Prepare<TModel, TData>(string fileName, Action<TData> prepare) where TModel : Engine.Unity.Core.Save.SaveModel<TData> where TData : class, new()
        {
            if (prepare == null)
                return;
            var model = Build.Set(Build.Asset<TModel>(fileName), "_fileName", fileName);
            model.ClearModel();
            prepare(model.file);
            model.Save();
        }

        protected void Do(string command) => SampleGame.Command(command);

        protected string scene => SampleGame.sceneName;

        protected string[] texts => SampleGame.Texts();

        /// <summary>The user save as it is on disk now.</summary>
        protected UserData savedUser => Load<UserSaveModel, UserData>("user_save");

        protected GlobalData savedGlobal => Load<GlobalSaveModel, GlobalData>("global_save");

        private TData Load<TModel, TData>(string fileName) where TModel : Engine.Unity.Core.Save.SaveModel<TData> where TData : class, new()
        {
            var model = Build.Set(Build.Asset<TModel>(fileName), "_fileName", fileName);
            model.Load();
            return model.file;
        }
    }
}
