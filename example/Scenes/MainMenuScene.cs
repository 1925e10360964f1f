/*
 * Builds the main menu in code. A menu manager scrolls chapter elements made from one prefab,
 * while separate helpers add the defender meter with its tutorial, the book button and the
 * settings windows to the same root. The chapter prefab carries three state components, active,
 * locked and finished, and each points back at the element. They share the element's sprites and
 * texts through graphics packs. Most windows and overlays are built inactive. Order within each
 * helper matters where a value is read back later, such as the grey-scale component or the lock
 * layer.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.Tutorial;
using Engine.Unity.Core.UI;
using Engine.Unity.Graphics;
using Engine.Unity.Scroll;
using ObreVo.Controllers;
using ObreVo.MainMenu.Controllers;
using ObreVo.MainMenu.Managers;
using ObreVo.MainMenu.UI;
using ObreVo.Novel.Tutorial;
using ObreVo.Novel.UI;
using ObreVo.UI;
using TMPro;
using UnityEngine;

namespace Example.Scenes
{
    /// <summary>
    /// The chapter list, the defender meter with its tutorial, the book button and the settings.
    /// </summary>
    public static class MainMenuScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("MainMenu");

            var menu = root.gameObject.AddComponent<MainMenuManager>();
            menu.menuElementsModel = SampleAssets.menuElements;
            menu.scrollController = Example.Build.Add<ScrollController>("Scroll", root);
            menu.scrollController.scrollTransform = Example.Build.Object("Chapters", menu.scrollController.transform).transform;
            // The default and wide layouts get the same prefab, so whichever container the manager
            // picks, it gets this one element.
            menu.defaultUIContainer = menu.wideUIContainer = ChapterElement();
            menu.unlockAudio = SampleAssets.unlockAudio;
            menu.novelScene = new SceneField(SceneNames.Novel);
            menu.cardScene = new SceneField(SceneNames.Card);
            // These are the title and body pairs for chapters that are still closed or already
            // played.
            menu.notAvailableMessage = "Not yet";
            menu.notAvailableInfo = "Play the chapters before this one first.";
            menu.finishedMessage = "Already played";
            menu.finishedInfo = "This chapter is behind you.";
            menu.scrollMoveDuration = 0.5f;

            Defender(root);
            Book(root);
            Settings(root);
        }

        private static NovelChapterElement ChapterElement()
        {
            var element = Example.Build.Prefab<NovelChapterElement>("ChapterElement");
            Transform t = element.transform;
            element.chapterImage = Example.Build.Sprite("Image", t);
            // This component is kept in a local because the finished state's grey-scale list, set
            // near the end, needs this same component.
            var greyScale = element.chapterImage.gameObject.AddComponent<GreyScaleSprite>();
            element.chapterNumberBg = Example.Build.Sprite("NumberBg", t);
            element.chapterNumberText = Example.Build.Text("Number", t);
            element.chapterNameText = Example.Build.Text("Name", t);
            element.chapterDescText = Example.Build.Text("Description", t);
            element.startButton = Example.Build.Button("Start", t, "Play");
            element.startButton.gameObject.AddComponent<GradientMapSprite>();

            // The tapes across a locked chapter fly off when it unlocks.
            element.lockLayer = Example.Build.Object("LockLayer", t);
            // Both objects start hidden. The lock layer must still exist before the tapes below,
            // because they are parented to it.
            element.lockLayer.SetActive(false);
            element.finishPrint = Example.Build.Text("FinishPrint", t, "Finished").transform;
            element.finishPrint.gameObject.SetActive(false);

            element.activeState = Example.Build.Add<ActiveMenuElementState>("ActiveState", t);
            // TapeA carries the word Locked as text; TapeB gets null text, so Tape builds it as a
            // sprite instead.
            element.activeState.tapeA = Tape("TapeA", element.lockLayer.transform, "Locked");
            element.activeState.tapeB = Tape("TapeB", element.lockLayer.transform, null);
            // This chained assignment gives the tape move and the fade the same 0.3.
            element.activeState.tapeMoveDuration = element.activeState.fadeDuration = 0.3f;
            element.activeState.activeButtonColor = Color.white;

            element.lockState = Example.Build.Add<LockMenuElementState>("LockState", t);
            element.lockState.lockButtonColor = Color.gray;

            var finish = element.finishState = Example.Build.Add<FinishMenuElementState>("FinishState", t);
            // The name and number texts form the white pack, the number background forms the black
            // pack, and the finish print text forms the print pack. The sprite arrays are empty
            // where a pack holds only text.
            finish.whiteGraphics = Pack("WhiteGraphics", t, new SpriteRenderer[0], element.chapterNameText, element.chapterNumberText);
            finish.blackGraphics = Pack("BlackGraphics", t, new[] { element.chapterNumberBg });
            // This reads the TextMeshPro off the print object built above, because finishPrint
            // itself holds only its transform.
            finish.printGraphics = Pack("PrintGraphics", t, new SpriteRenderer[0], element.finishPrint.GetComponent<TextMeshPro>());
            finish.greyScaleSprites = new[] { greyScale };
            finish.finishPrintMaxAlpha = 1f;
            finish.finishPrintMaxScale = 2f;
            finish.deactiveButtonColor = Color.gray;
            finish.finishedBlackColor = new Color(0.2f, 0.2f, 0.2f);
            finish.finishedWhiteColor = new Color(0.8f, 0.8f, 0.8f);
            finish.fadeDuration = finish.printFadeDuration = finish.printScaleDuration = 0.3f;

            // Each state gets a reference back to the element whose parts it uses; without this
            // loop their element fields stay unset.
            foreach (MenuElementState state in new MenuElementState[] { element.activeState, element.lockState, finish })
                state.element = element;
            return element;
        }

        private static ActiveMenuElementState.TapeInfo Tape(string name, Transform lockLayer, string text)
        {
            // With text the tape is a label, otherwise it is a sprite; either way only its
            // transform is kept.
            Transform tape = text != null ? Example.Build.Text(name, lockLayer, text).transform : Example.Build.Sprite(name, lockLayer).transform;
            Transform end = Example.Build.Object(name + "End", lockLayer).transform;
            // The end marker sits 10 units to the right of the lock layer's origin and is handed
            // over as the tape's finish position.
            end.localPosition = new Vector3(10f, 0f, 0f);
            return new ActiveMenuElementState.TapeInfo { tape = tape, finishPositionT = end };
        }

        /// <summary>
        /// Because of params, callers list texts after the sprite array: Pack(name, t, new
        /// SpriteRenderer[0], a, b) gives texts {a, b}.
        /// </summary>
        private static GraphicsPack Pack(string name, Transform parent, SpriteRenderer[] sprites, params TMP_Text[] texts)
        {
            var pack = Example.Build.Add<GraphicsPack>(name, parent);
            pack.sprites = sprites;
            pack.texts = texts;
            return pack;
        }

        private static void Defender(Transform root)
        {
            var view = Example.Build.Add<DefenderView>("Defender", root);
            view.progress = Example.Build.Add<DefenderProgress>("DefenderProgress", view.transform);
            view.progress.chargesText = Example.Build.Text("Charges", view.progress.transform);
            var bar = Example.Build.Add<SpriteProgressBar>("ChargeBar", view.progress.transform);
            bar.fillSprite = Example.Build.Sprite("Fill", bar.transform);
            view.progress.progressBar = bar;
            view.chargeButton = Example.Build.Button("Charge", view.transform);
            // A new Material is made here from the shader looked up by name, so the view gets its
            // own instance.
            view.deactiveButtonMaterial = new Material(Shader.Find("Sprites/Grey"));

            // The controller sits on the root and receives the view built above, with the defender
            // charge scene as its target.
            var controller = root.gameObject.AddComponent<DefenderController>();
            controller.defenderView = view;
            controller.defenderChargeScene = new SceneField(SceneNames.DefenderCharge);
            controller.fullChargeMessage = "The defender is fully charged.";

            var tutorial = root.gameObject.AddComponent<MainMenuTutorial>();
            tutorial.tutorialController = Example.Build.Add<TutorialController>("Tutorial", root);
            var layer = Example.Build.Add<TutorialLayerNextButton>("DefenderTutorial", tutorial.tutorialController.transform);
            layer.maskContainer = Example.Build.Object("Mask", layer.transform).transform;
            layer.graphicsPack = Pack("Graphics", layer.transform, new SpriteRenderer[0], Example.Build.Text("TutorialText", layer.transform, "Charge the defender here: each charge saves one choice."));
            // One empty array is shared by both lists, so both lists stay empty.
            layer.objectsToActivate = layer.objectsToDeactivate = new GameObject[0];
            layer.fadeProperties = new TutorialFadeProperties();
            layer.nextButton = Example.Build.Button("TutorialNext", layer.transform, "Got it");
            // This only tutorial layer starts hidden and is the sole entry in the defender
            // tutorial list.
            layer.gameObject.SetActive(false);
            tutorial.defenderTutorialLayers = new TutorialLayer[] { layer };
        }

        private static void Book(Transform root)
        {
            var book = root.gameObject.AddComponent<BookController>();
            Example.Build.Set(book, "_bookButton", Example.Build.Button("Book", root));
            // A sprite with a New pages label forms the book's news marker, which is passed to the
            // controller by name.
            SpriteRenderer news = Example.Build.Sprite("BookNews", root);
            Example.Build.Text("NewsMark", news.transform, "New pages");
            Example.Build.Set(book, "_newsInBook", news);
            Example.Build.Set(book, "_book", SampleAssets.book);
            book.bookScene = new SceneField(SceneNames.Book);
        }

        private static void Settings(Transform root)
        {
            var view = Example.Build.Add<SettingsView>("SettingsWindow", root);
            view.closeButton = Example.Build.Button("CloseSettings", view.transform, "Close");
            Button2D sound = Example.Build.Button("SoundSwitch", view.transform, "Sound");
            // The toggle sits on the sound button's own object, wraps that button, and takes the
            // on and off texts as its two views.
            view.soundSwitch = sound.gameObject.AddComponent<ToggleSwitch>();
            view.soundSwitch.button = sound;
            view.soundSwitch.onView = Example.Build.Text("SoundOn", sound.transform, "on").gameObject;
            view.soundSwitch.offView = Example.Build.Text("SoundOff", sound.transform, "off").gameObject;
            // The settings window, like the rights window below, is built inactive.
            view.gameObject.SetActive(false);

            var rightholders = Example.Build.Add<WindowMove>("RightholdersWindow", root);
            Example.Build.Text("Rights", rightholders.transform, "Story, art and music belong to their rights holders.");
            rightholders.gameObject.SetActive(false);

            // Two controllers share the one settings view. The base controller holds the settings
            // button and the rights window; the menu controller adds new-game and licence buttons
            // inside the view.
            var settings = root.gameObject.AddComponent<SettingsControllerBase>();
            settings.settingsButton = Example.Build.Button("Settings", root);
            settings.settingsView = view;
            settings.rightholderButton = Example.Build.Button("Rightholders", view.transform, "Rights holders");
            settings.rightholderView = rightholders;
            settings.closeRightholderButton = Example.Build.Button("CloseRightholders", rightholders.transform, "Close");

            var menuSettings = root.gameObject.AddComponent<SettingsMenuController>();
            menuSettings.settingsView = view;
            menuSettings.newGameButton = Example.Build.Button("NewGame", view.transform, "New game");
            menuSettings.licenseButton = Example.Build.Button("License", view.transform, "Licence");
            // These are the alert title and text for starting a new game, with Entry as the start
            // scene and the license scene as the other target.
            menuSettings.alertTextTitle = "Start a new game?";
            menuSettings.alertTextDesc = "The story so far will be lost.";
            menuSettings.startScene = new SceneField(SceneNames.Entry);
            menuSettings.licenseScene = new SceneField(SceneNames.License);
        }
    }
}
