/*
 * Scene names as constants, used both to register each scene builder in SampleGame and for the
 * SceneFields scenes use to reach one another; each must match the registered key.
 */
namespace Example
{
    /// <summary>
    /// The names the game loads its scenes by (its SceneFields).
    /// </summary>
    public static class SceneNames
    {
        public const string Entry = "Entry";
        public const string Empty = "Empty";
        public const string StartCutScene = "StartCutScene";
        public const string MainMenu = "MainMenu";
        public const string Novel = "Novel";
        public const string Card = "Card";
        public const string FinishGame = "FinishGame";
        public const string License = "License";
        public const string Book = "Book";
        public const string DefenderCharge = "DefenderCharge";
        public const string DebugInk = "DebugInk";
    }
}
