/*
 * Exercises the engine's scene loader, loading screens, popups, window dimmer, tutorial layers and
 * sound on top of the sample game. Boot registers a scene "Probe" built in code. Its ProbeScene
 * and "Tap" button append to the shared calls list, so the order of init, start and click shows
 * what the loader did. The LoadController, PopupController and WindowController found after boot
 * are kept in fields. BootTutorial also adds two tutorial layers to Probe and opens it. inputOn
 * and dimmed read the event system and the dimmer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Engine.Unity.Core.Loading;
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.Tutorial;
using Engine.Unity.Core.UI;
using Engine.Unity.Graphics;
using Example;
using ObreVo.Loading;
using ObreVo.Sounds;
using ObreVo.Sounds.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class EngineLibraryTests : SampleGameTest
    {
        /// <summary>
        /// Passed to ProbeScene by Boot and appended to by the Tap button, so it holds "init",
        /// "start" and "click" in the order they happened.
        /// </summary>
        private readonly List<string> calls = new List<string>();
        private LoadController load;
        private PopupController popups;
        private WindowController windows;
        private TutorialLayer[] layers;

        /// <summary>
        /// Records the two SceneCore hooks so a test can check how often they ran and in what
        /// order.
        /// </summary>
        private class ProbeScene : SceneCore
        {
            public List<string> calls;

            protected override void OnInitialize() => calls.Add("init");

            protected override void StartScene() => calls.Add("start");
        }

        /// <summary>Starts the game into the main menu and registers the test's own scene "Probe".</summary>
        private void Boot(Action<Transform> build = null)
        {
            StartGame(user => { user.startCutScene = true; user.levelIndex = 1; });
            // The builder runs whenever Probe loads. The optional build callback adds a test's own
            // objects under the root, after the probe and the Tap button.
            UnityHost.RegisterScene("Probe", () =>
            {
                Transform root = Build.Scene("Probe");
                root.gameObject.AddComponent<ProbeScene>().calls = calls;
                Build.Button("Tap", root).onClick += () => calls.Add("click");
                build?.Invoke(root);
            });
            load = Object.FindObjectOfType<LoadController>();
            popups = Object.FindObjectOfType<PopupController>();
            windows = Object.FindObjectOfType<WindowController>();
        }

        private void Open()
        {
            // RunUntil returns false if "start" never appears, which fails the assert instead of
            // hanging.
            load.ToScene("Probe");
            Assert.True(UnityHost.RunUntil(() => calls.Contains("start")));
        }

        /// <summary>
        /// Input counts as off when there is no current EventSystem or it is inactive.
        /// </summary>
        private static bool inputOn => EventSystem.current != null && EventSystem.current.isActiveAndEnabled;

        /// <summary>
        /// The dimmer counts as shown while the window controller's blockRaycastFade object is
        /// active.
        /// </summary>
        private bool dimmed => windows.blockRaycastFade.gameObject.activeSelf;

        [Fact]
        public void ToSceneInitializesThenStartsTheNewSceneOnceWithInputOffUntilThen()
        {
            Boot();
            load.ToScene("Probe");
            // One frame after ToScene, input is already off.
            UnityHost.Frame();
            Assert.False(inputOn);

            Assert.True(UnityHost.RunUntil(() => scene == "Probe"));
            UnityHost.Click("Tap");
            // Even once Probe is the active scene, the click is not recorded. Input stays off a
            // while longer, and after three more seconds the same click is recorded.
            Assert.DoesNotContain("click", calls);

            UnityHost.Run(3);
            UnityHost.Click("Tap");
            // init and start each ran once, with init before start.
            Assert.Equal(new[] { "init", "start", "click" }, calls);
        }

        [Theory]
        [InlineData("tips")]
        [InlineData("progress")]
        [InlineData("defender")]
        public void LoadingScreenAnimatesWhileTheSceneLoadsWithInputOff(string kind)
        {
            Boot();
            // Maps the string to the sample's LoadingType asset. Attribute arguments must be
            // constants, and these assets are not.
            LoadingType type = kind == "tips" ? SampleAssets.tipsLoading : kind == "progress" ? SampleAssets.progressLoading : SampleAssets.defenderLoading;
            // The true argument includes inactive screens, and Single requires exactly one screen
            // of the chosen type.
            LoadingScreen screen = load.GetComponentsInChildren<LoadingScreen>(true).Single(s => s.loadingType == type);
            // Picks a value that changes as each kind of screen animates: the tip text, the bar
            // value, or the big ball's z rotation.
            Func<object> look = screen switch
            {
                TipsLoadScreen tips => () => tips.tipText.text,
                ProgressLoadScreen progress => () => progress.progressBar.value,
                _ => () => screen.GetComponentInChildren<DefenderLoadAnimation>().bigBallRoot.localEulerAngles.z,
            };
            // Shortening the tip timings makes the tip text change more than once during one load.
            if (screen is TipsLoadScreen tipsScreen)
                tipsScreen.shownTime = tipsScreen.showHideDuration = 0.1f;
            var seen = new List<object>();

            load.ToScene("Probe", type);
            Assert.True(UnityHost.RunUntil(() =>
            {
                // Values are sampled only while the screen is visible, and input must be off on
                // every sampled frame.
                if (screen.gameObject.activeSelf)
                {
                    seen.Add(look());
                    Assert.False(inputOn);
                }
                return calls.Contains("start");
            }));

            Assert.Equal(new[] { "init", "start" }, calls);
            Assert.False(screen.gameObject.activeSelf);
            // At least two distinct sampled values show the screen animated. The message lists
            // them if the check fails.
            Assert.True(seen.Distinct().Count() > 1, string.Join(", ", seen.Distinct()));
            // The progress bar must end at exactly 1.
            if (kind == "progress")
                Assert.Equal(1f, seen.Last());
        }

        [Fact]
        public void AlertReturnsTheClickedButtonAndIsHiddenAfter()
        {
            Boot();
            // The task completes with the button the player clicked.
            Task<PopupResult> answer = popups.ShowAlert("Leave the game?");
            UnityHost.Run(1);
            Assert.Contains("Text: Leave the game?", texts);

            UnityHost.Click("No");
            UnityHost.Run(1);

            Assert.True(answer.IsCompleted);
            Assert.Equal(PopupResult.No, answer.Result);
            Assert.DoesNotContain("Text: Leave the game?", texts);
        }

        /// <summary>
        /// Full hides both the popup and the dimmer, Soft keeps only the dimmer, and None keeps
        /// both. Opening another scene then clears whatever stayed.
        /// </summary>
        [Theory]
        [InlineData(HideType.Full, false, false)]
        [InlineData(HideType.Soft, false, true)]
        [InlineData(HideType.None, true, true)]
        public void HideTypeDecidesWhatStaysAfterTheAnswerUntilTheSceneChanges(HideType hide, bool popupStays, bool dimmerStays)
        {
            Boot();
            Task<PopupResult> answer = popups.ShowAwait("Saved.", hide);
            UnityHost.Run(1);
            UnityHost.Click("Yes");
            UnityHost.Run(1);

            Assert.Equal(PopupResult.Yes, answer.Result);
            Assert.Equal(popupStays, popups.popupSimple.gameObject.activeSelf);
            Assert.Equal(dimmerStays, dimmed);

            Open();
            Assert.False(dimmed);
            Assert.False(popups.popupSimple.gameObject.activeSelf);
        }

        [Fact]
        public void PopupButtonsAnswerOnlyWhileTheResultIsAwaited()
        {
            Boot();
            PopupBase popup = popups.popupSimple;
            // The popup is shown without awaiting it, so the first Yes click comes while no result
            // is awaited. The answer awaited afterwards therefore stays incomplete.
            popup.InitView("Ready?");
            windows.Show(popup);
            UnityHost.Run(1);
            UnityHost.Click("Yes");

            Task<PopupResult> answer = popup.AwaitResult();
            UnityHost.Run(1);
            Assert.False(answer.IsCompleted);

            // Once the result is awaited, a click completes it.
            UnityHost.Click("Yes");
            UnityHost.Run(0.1f);
            Assert.Equal(PopupResult.Yes, answer.Result);
        }

        [Fact]
        public void ShowingASecondWindowHidesTheFirstAndKeepsTheDimmer()
        {
            Boot();
            // The second popup hides the first while the dimmer stays on. Answering the second
            // turns the dimmer off, so the hidden first window does not keep it.
            popups.Show("First");
            UnityHost.Run(1);
            Task<PopupResult> answer = popups.ShowAlert("Second");
            UnityHost.Run(1);

            Assert.False(popups.popupSimple.gameObject.activeSelf);
            Assert.True(popups.popupAlert.gameObject.activeSelf);
            Assert.True(dimmed);
            UnityHost.Click("Yes");
            UnityHost.Run(1);
            Assert.Equal(PopupResult.Yes, answer.Result);
            Assert.False(dimmed);
        }

        /// <summary>
        /// Layer 1 ends on its Next button, and layer 2 on a Lock button with a sprite-mask hole.
        /// Both start inactive and are stored in run order.
        /// </summary>
        private void BootTutorial()
        {
            Boot(root =>
            {
                var next = Layer<TutorialLayerNextButton>("Layer1", root);
                next.nextButton = Build.Button("Next", next.transform);
                var lockLayer = Layer<TutorialLayerLockButton>("Layer2", root);
                lockLayer.lockButton = Build.Button("Lock", lockLayer.transform);
                lockLayer.spriteMask = Build.Add<SpriteMask>("Hole", lockLayer.transform);
                lockLayer.spriteMask.sprite = Build.BlankSprite();
                layers = new TutorialLayer[] { next, lockLayer };
            });
            Open();
        }

        /// <summary>
        /// Fills the fields a TutorialLayerFade uses, with no objects to toggle and default fade
        /// properties. The layer starts inactive, so an active layer means the controller showed
        /// it.
        /// </summary>
        private static T Layer<T>(string name, Transform root) where T : TutorialLayerFade
        {
            var layer = Build.Add<T>(name, root);
            layer.maskContainer = Build.Object("Mask", layer.transform).transform;
            layer.graphicsPack = Build.Add<GraphicsPack>("Graphics", layer.transform);
            layer.graphicsPack.sprites = new[] { Build.Sprite("Dim", layer.graphicsPack.transform) };
            layer.objectsToActivate = layer.objectsToDeactivate = new GameObject[0];
            layer.fadeProperties = new TutorialFadeProperties();
            layer.gameObject.SetActive(false);
            return layer;
        }

        [Fact]
        public void TutorialRunsItsLayersInOrderAndEndsAfterBoth()
        {
            BootTutorial();
            // Run returns a task that completes after the last layer has ended.
            Task run = new GameObject("Tutorial").AddComponent<TutorialController>().Run(layers);
            UnityHost.Run(2);
            Assert.True(layers[0].gameObject.activeSelf);
            Assert.False(layers[1].gameObject.activeSelf);

            UnityHost.Click("Next");
            UnityHost.Run(2);
            Assert.False(layers[0].gameObject.activeSelf);
            Assert.True(layers[1].gameObject.activeSelf);
            Assert.False(run.IsCompleted);

            UnityHost.Click("Lock");
            UnityHost.Run(2);
            Assert.True(run.IsCompleted);
            Assert.False(layers[1].gameObject.activeSelf);
        }

        [Fact]
        public void NextButtonIgnoresClicksWhileItFadesIn()
        {
            BootTutorial();
            Task run = new GameObject("Tutorial").AddComponent<TutorialController>().Run(layers.Take(1).ToArray());
            // Next is clicked as soon as it exists, while the layer is still fading in, so that
            // click is ignored. The click after two seconds ends the run.
            Assert.True(UnityHost.RunUntil(() => GameObject.Find("Next") != null));
            UnityHost.Click("Next");
            UnityHost.Run(2);
            Assert.False(run.IsCompleted);

            UnityHost.Click("Next");
            UnityHost.Run(2);
            Assert.True(run.IsCompleted);
        }

        [Fact]
        public void MuteSilencesAPlayingSoundAndUnmuteRestoresIt()
        {
            Boot();
            var sound = Object.FindObjectOfType<SoundController>();
            var music = Build.Asset<AudioModel>("Music");
            // A looped 60-second mono clip at 44100 Hz, so it keeps playing for the whole test.
            music.clip = AudioClip.Create("music", 44100 * 60, 1, 44100, false);
            music.loop = true;
            sound.Play(music);
            // The AudioSource that is playing this clip.
            AudioSource source = sound.GetComponentsInChildren<AudioSource>().Single(s => s.clip == music.clip);

            sound.Mute();
            UnityHost.Run(1);
            Assert.True(source.isPlaying);
            // Audibility is the product of the listener volume and the source volume, so the check
            // holds whichever of the two Mute lowers. The source keeps playing either way.
            Assert.Equal(0f, AudioListener.volume * source.volume);

            sound.Unmute();
            Assert.True(source.isPlaying);
            Assert.Equal(1f, AudioListener.volume * source.volume);
        }
    }
}
