namespace Example.Scenes
{
    public static class BookScene
    {
        public static void Build()
        {
            Example.Build.Scene("Book");
        }
    }
}
