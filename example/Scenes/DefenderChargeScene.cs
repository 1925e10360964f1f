namespace Example.Scenes
{
    public static class DefenderChargeScene
    {
        public static void Build()
        {
            Example.Build.Scene("DefenderCharge");
        }
    }
}
