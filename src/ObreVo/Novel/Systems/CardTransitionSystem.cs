using System.Threading.Tasks;
using Engine.Unity.Core.Loading;
using Engine.Unity.Core.Scenes;
using ObreVo.Novel.Events;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Systems
{
    /// <summary>
    /// On a step with a card tag, saves the novel with its card chat and opens the card scene,
    /// which brings the player back to the next step.
    /// </summary>
    public class CardTransitionSystem : NovelEventSystem
    {
        [Header("Scenes")]
        public SceneField cardScene;

        private LoadControllerBase _loadController;

        [Inject]
        public void Construct(LoadControllerBase loadController)
        {
            _loadController = loadController;
        }

        public override void ParseEvents()
        {
            if (string.IsNullOrEmpty(story.saveData.cardChatName))
            {
                return;
            }

            CreateAwaitEvent(NovelEventType.CardTransition, ToCardScene);
        }

        private Task ToCardScene()
        {
            story.SaveNovel();
            _loadController.ToScene(cardScene.name);
            // Never completes: the scene is left on this step, so no later event may wait for input.
            return new TaskCompletionSource<bool>().Task;
        }
    }
}
