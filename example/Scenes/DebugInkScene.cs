namespace Example.Scenes
{
    public static class DebugInkScene
    {
        public static void Build()
        {
            Example.Build.Scene("DebugInk");
        }
    }
}
