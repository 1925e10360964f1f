namespace Example.Scenes
{
    public static class MainMenuScene
    {
        public static void Build()
        {
            Example.Build.Scene("MainMenu");
        }
    }
}
