namespace Example.Scenes
{
    public static class FinishGameScene
    {
        public static void Build()
        {
            Example.Build.Scene("FinishGame");
        }
    }
}
