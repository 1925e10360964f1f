namespace Example.Scenes
{
    public static class LicenseScene
    {
        public static void Build()
        {
            Example.Build.Scene("License");
        }
    }
}
