/*
 * Builds the license scene by filling the manager's named members through Example.Build.Set. It
 * supplies a close button, the main menu to go back to, and a scroll over a Sections transform. It
 * also supplies plain and wide section prefabs, an aspect ratio of 1, and the licence book asset.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Scroll;
using ObreVo.Book;
using ObreVo.License;

namespace Example.Scenes
{
    public static class LicenseScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("License");
            var manager = root.gameObject.AddComponent<LicenseSceneManager>();
            Example.Build.Set(manager, "_wideAspectRatio", 1f);
            Example.Build.Set(manager, "_sceneToBack", new SceneField(SceneNames.MainMenu));
            Example.Build.Set(manager, "_closeButton", Example.Build.Button("Close", root));
            Example.Build.Set(manager, "_scrollController", Scroll(root));
            Example.Build.Set(manager, "_bookOpenedSectionPrefab", Section("Section"));
            Example.Build.Set(manager, "_bookOpenedSectionWidePrefab", Section("WideSection"));
            Example.Build.Set(manager, "_book", SampleAssets.licence);
        }

        /// <summary>
        /// This public helper builds a scroll whose moving transform is a Sections child, for any
        /// root passed in.
        /// </summary>
        public static ScrollController Scroll(UnityEngine.Transform root)
        {
            var scroll = Example.Build.Add<ScrollController>("Scroll", root);
            scroll.scrollTransform = Example.Build.Object("Sections", scroll.transform).transform;
            return scroll;
        }

        /// <summary>
        /// A section prefab; its text is named after it, e.g. "WideSectionText".
        /// </summary>
        public static OpenedBookSection Section(string name)
        {
            var section = Example.Build.Prefab<OpenedBookSection>(name);
            // The text member is also set by name, to a text child of the prefab.
            Example.Build.Set(section, "_textMesh", Example.Build.Text(name + "Text", section.transform));
            return section;
        }
    }
}
