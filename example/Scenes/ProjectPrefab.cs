/*
 * Assembles the ProjectContext prefab in code: a root carrying Zenject's ProjectContext and a
 * GameInstaller, whose fields get the save models, a GameInfo and a set of controllers. Shared
 * data comes from SampleAssets. Each controller object is added under root.transform and then
 * wired to its own child views. The private helpers build the popup prefabs and the three loading
 * screens handed to the LoadController. DefenderAnimation builds the ball-and-ripple rig that two
 * of those screens use.
 */
using System.Collections.Generic;
using Engine.Unity.Core.Loading;
using Engine.Unity.Core.Transition;
using Engine.Unity.Core.UI;
using ObreVo.Installers;
using ObreVo.Loading;
using ObreVo.Models;
using ObreVo.Sounds;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Example.Scenes
{
    /// <summary>
    /// The ProjectContext prefab (Resources/ProjectContext): what lives across every scene.
    /// </summary>
    public static class ProjectPrefab
    {
        public static GameObject Build()
        {
            GameObject root = Example.Build.Prefab("ProjectContext");
            root.AddComponent<ProjectContext>();
            var installer = root.AddComponent<GameInstaller>();
            installer.userSaveModel = SampleAssets.userSave;
            installer.globalSaveModel = SampleAssets.globalSave;
            installer.settingsSaveModel = SampleAssets.settingsSave;

            // levelSequence and levelActivateDefender are named by strings, so a rename of those
            // GameInfo members is not caught at compile time. chapters must hold at least one
            // entry, or the [0] lookup throws.
            installer.gameInfo = Example.Build.Add<GameInfo>("GameInfo", root.transform);
            Example.Build.Set(installer.gameInfo, "levelSequence", SampleAssets.levelSequence);
            Example.Build.Set(installer.gameInfo, "levelActivateDefender", SampleAssets.chapters[0]);

            installer.transitionController = Example.Build.Add<TransitionController>("Transition", root.transform);
            // The cover sprite is a child of the Transition object; TransitionController fades
            // this sprite and deactivates its GameObject once it is hidden.
            installer.transitionController.fadeSprite = Example.Build.Sprite("Fade", installer.transitionController.transform);

            installer.windowController = Example.Build.Add<WindowController>("Windows", root.transform);
            // The hierarchy is Windows > Dimmer > DimmerSprite; WindowController shows and hides
            // this dimmer around each window it shows.
            installer.windowController.blockRaycastFade = Example.Build.Add<BlockRaycastFade>("Dimmer", installer.windowController.transform);
            installer.windowController.blockRaycastFade.fadeSprite = Example.Build.Sprite("DimmerSprite", installer.windowController.blockRaycastFade.transform);

            installer.soundController = Example.Build.Add<SoundController>("Sound", root.transform);
            installer.novelResourceContainer = SampleAssets.novelResources;
            installer.eventSchelduler = SampleAssets.eventSchelduler;

            installer.popupController = Example.Build.Add<PopupController>("Popups", root.transform);
            // Each popup gets a main Text. withTitle adds an AddText, and each listed result adds
            // one button; PopupAlert, for one, gets Text and Yes and No buttons but no AddText.
            installer.popupController.popupSimple = Popup("PopupSimple", false, PopupResult.Yes);
            installer.popupController.popupDoubleText = Popup("PopupDoubleText", true, PopupResult.Yes);
            installer.popupController.popupAlert = Popup("PopupAlert", false, PopupResult.Yes, PopupResult.No);
            installer.popupController.popupAlertTitle = Popup("PopupAlertTitle", true, PopupResult.Yes, PopupResult.No);
            installer.popupController.popupOk = Popup("PopupOk", true, PopupResult.Yes);

            installer.loadController = Example.Build.Add<LoadController>("LoadController", root.transform);
            installer.loadController.defaultLoadingType = SampleAssets.transitionLoading;
            // _emptyScene and _loadingScreens are also set by string name; a null or empty scene
            // name here would make SceneField.isNull true.
            Example.Build.Set(installer.loadController, "_emptyScene", new Engine.Unity.Core.Scenes.SceneField(SceneNames.Empty));
            // The screens are listed as Tips, Progress, Defender, and each one carries its own
            // loadingType from SampleAssets.
            Example.Build.Set(installer.loadController, "_loadingScreens", new List<LoadingScreen> { TipsScreen(), ProgressScreen(), DefenderScreen() });
            return root;
        }

        private static PopupBase Popup(string name, bool withTitle, params PopupResult[] results)
        {
            var popup = Example.Build.Prefab<PopupBase>(name);
            popup.mainTextMesh = Example.Build.Text("Text", popup.transform);
            if (withTitle)
                popup.addTextMesh = Example.Build.Text("AddText", popup.transform);
            var buttons = new List<PopupButton>();
            // With no results, _buttons is set to an empty list, not null.
            foreach (PopupResult result in results)
            {
                // Buttons are named from the enum text, so PopupResult.No gives a button named No,
                // and clickResult links the button back to that result.
                var button = Example.Build.Button<PopupButton>(result.ToString(), popup.transform);
                button.clickResult = result;
                buttons.Add(button);
            }
            Example.Build.Set(popup, "_buttons", buttons);
            return popup;
        }

        private static LoadingScreen TipsScreen()
        {
            var screen = Example.Build.Prefab<TipsLoadScreen>("TipsLoadScreen");
            screen.loadingType = SampleAssets.tipsLoading;
            screen.tipText = Example.Build.Text("Tip", screen.transform);
            screen.tips = new[] { "Tip: every choice moves a faction.", "Tip: the defender saves one choice." };
            // The Tips and Defender screens each build their own DefenderAnimation under their own
            // transform, so the rig is never shared.
            Example.Build.Set(screen, "_defender", DefenderAnimation(screen.transform));
            return screen;
        }

        private static LoadingScreen ProgressScreen()
        {
            var screen = Example.Build.Prefab<ProgressLoadScreen>("ProgressLoadScreen");
            screen.loadingType = SampleAssets.progressLoading;
            // The progress screen has no defender rig, only a Slider child assigned as
            // progressBar.
            screen.progressBar = Example.Build.Add<Slider>("Progress", screen.transform);
            return screen;
        }

        private static LoadingScreen DefenderScreen()
        {
            var screen = Example.Build.Prefab<DefenderLoadingScreen>("DefenderLoadingScreen");
            screen.loadingType = SampleAssets.defenderLoading;
            Example.Build.Set(screen, "_defender", DefenderAnimation(screen.transform));
            return screen;
        }

        private static DefenderLoadAnimation DefenderAnimation(Transform parent)
        {
            // The rig is Defender > BigBallRoot > BigBall, Defender > SmallBallRoot > SmallBall,
            // and Defender > Ripple; the roots and the ball sprites are stored as separate
            // transforms.
            var animation = Example.Build.Add<DefenderLoadAnimation>("Defender", parent);
            animation.bigBallRoot = Example.Build.Object("BigBallRoot", animation.transform).transform;
            animation.bigBall = Example.Build.Sprite("BigBall", animation.bigBallRoot).transform;
            animation.smallBallRoot = Example.Build.Object("SmallBallRoot", animation.transform).transform;
            animation.smallBall = Example.Build.Sprite("SmallBall", animation.smallBallRoot).transform;
            animation.rippleSprite = Example.Build.Sprite("Ripple", animation.transform);
            return animation;
        }
    }
}
