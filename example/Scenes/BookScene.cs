/*
 * Builds the book scene: a manager with a close button, a scroll view and section prefab made by
 * LicenseScene's helpers, MainMenu as the scene to go back to, and SampleAssets.book as its
 * content.
 */
using Engine.Unity.Core.Scenes;
using ObreVo.Book;

namespace Example.Scenes
{
    public static class BookScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("Book");
            var manager = root.gameObject.AddComponent<BookSceneManager>();
            Example.Build.Set(manager, "_sceneToBack", new SceneField(SceneNames.MainMenu));
            Example.Build.Set(manager, "_closeButton", Example.Build.Button("Close", root));
            Example.Build.Set(manager, "_scrollController", LicenseScene.Scroll(root));
            Example.Build.Set(manager, "_sectionPrefab", LicenseScene.Section("Section"));
            Example.Build.Set(manager, "_book", SampleAssets.book);
        }
    }
}
