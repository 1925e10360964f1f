namespace Example.Scenes
{
    public static class CardScene
    {
        public static void Build()
        {
            Example.Build.Scene("Card");
        }
    }
}
