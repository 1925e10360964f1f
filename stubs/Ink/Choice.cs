// Stand-in for Ink.Runtime.Choice (ink runtime), for running the game headless.
namespace Ink.Runtime
{
    public class Choice
    {
        public string text { get; set; }
        public int index { get; set; }
        public string pathStringOnChoice { get; set; }
        // Public here (internal in ink), since the game reads targetPath.lastComponent.name.
        public Path targetPath;
    }
}
