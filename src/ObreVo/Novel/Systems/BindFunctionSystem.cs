using Ink.Runtime;
using ObreVo.Models;
using ObreVo.Novel.Models;
using Zenject;

namespace ObreVo.Novel.Systems
{
    /// <summary>
    /// Binds the game's ink functions to every ink story the scene makes, before it is continued.
    /// </summary>
    public class BindFunctionSystem : NovelSystem
    {
        private GameInfo _gameInfo;

        [Inject]
        public void Construct(GameInfo gameInfo)
        {
            _gameInfo = gameInfo;
        }

        public override void Initialize()
        {
            // Init systems start before the ink file is read, so binding waits for the new story.
            story.onNewInkStory += Story_onNewInkStory;
        }

        private void Story_onNewInkStory()
        {
            BindFunctions(story.inkStory);
        }

        public void BindFunctions(Story inkStory)
        {
            inkStory.BindExternalFunction(InkFunctionNames.IsBoy, () => _gameInfo.playerGender == PlayerGender.Boy);
            inkStory.BindExternalFunction(InkFunctionNames.IsDefenderFull, () => _gameInfo.isDefenderFull);
        }
    }
}
