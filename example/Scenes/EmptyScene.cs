namespace Example.Scenes
{
    /// <summary>
    /// The scene passed through between two others, so the old one is released first.
    /// </summary>
    public static class EmptyScene
    {
        public static void Build()
        {
            Example.Build.Scene("Empty");
        }
    }
}
