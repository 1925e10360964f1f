/*
 * Registers project-wide services in the Zenject container. Save models are loaded before they are
 * bound, so anything injected with them sees the stored data. Inspector-assigned components and
 * assets are bound as those instances, some under a base class or interface so consumers depend on
 * that type. Signals are declared after the signal bus is installed.
 */
using Engine.Unity.Core.Asyncs;
using Engine.Unity.Core.Loading;
using Engine.Unity.Core.Transition;
using Engine.Unity.Core.UI;
using ObreVo.Card.Signals;
using ObreVo.MainMenu.Signals;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Events;
using ObreVo.Novel.Models;
using ObreVo.Novel.Signals;
using ObreVo.Sounds;
using ObreVo.Systems;
using UnityEngine;
using Zenject;

namespace ObreVo.Installers
{
    /// <summary>
    /// The game's composition root, on the ProjectContext prefab: what lives across scenes.
    /// </summary>
    public class GameInstaller : MonoInstaller
    {
        [Header("Saves")]
        public UserSaveModel userSaveModel;
        public GlobalSaveModel globalSaveModel;
        public SettingsSaveModel settingsSaveModel;

        [Header("Persistent")]
        public GameInfo gameInfo;
        public LoadController loadController;
        public TransitionController transitionController;
        public WindowController windowController;
        public PopupController popupController;
        public SoundController soundController;

        [Header("Novel")]
        public NovelResourceContainer novelResourceContainer;
        public EventSchelduler eventSchelduler;

        public override void InstallBindings()
        {
            // Loading happens inside InstallBindings, before anything resolves, so the first
            // injection already gets loaded files.
            userSaveModel.Load();
            globalSaveModel.Load();
            settingsSaveModel.Load();
            Container.BindInstance(userSaveModel);
            Container.BindInstance(globalSaveModel);
            Container.BindInstance(settingsSaveModel);

            Container.BindInstance(gameInfo);
            // These are bound only under the base type or interface, so consumers must inject that
            // type, not the concrete class.
            Container.Bind<LoadControllerBase>().FromInstance(loadController);
            Container.Bind<ITransitionController>().FromInstance(transitionController);
            Container.Bind<WindowControllerBase>().FromInstance(windowController);
            Container.BindInstance(popupController);
            Container.Bind<ISoundController>().FromInstance(soundController);
            // AsSingle has the container create one InteractiveSystem and share it, unlike the
            // instances above, which are the assigned objects.
            Container.Bind<InteractiveSystem>().AsSingle();
            Container.Bind<EventAwaiters>().AsSingle();
            Container.BindInstance(novelResourceContainer);
            Container.BindInstance(eventSchelduler);

            // The bus must be installed before DeclareSignal. The card scene's Fire and Subscribe
            // calls for CardRestartSignal and NextCardSignal rely on these declarations.
            SignalBusInstaller.Install(Container);
            Container.DeclareSignal<CardRestartSignal>();
            Container.DeclareSignal<NextCardSignal>();
            Container.DeclareSignal<TurnCardFinishSignal>();
            Container.DeclareSignal<FinishShowSignal>();
            Container.DeclareSignal<ChoiceShowSignal>();
            Container.DeclareSignal<TouchSignal>();
        }
    }
}
