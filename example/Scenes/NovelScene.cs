namespace Example.Scenes
{
    public static class NovelScene
    {
        public static void Build()
        {
            Example.Build.Scene("Novel");
        }
    }
}
