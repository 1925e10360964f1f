/*
 * String markers that ParsedStory looks for in Ink text, choices and tags. Separators ending in a
 * space begin a tag, and the rest of the tag is its value. Chat and HideObject have no trailing
 * space because they are also matched as whole tags; Chat values are trimmed instead. GoodChoice,
 * BadChoice and PlayerName are replaced within text, ChoiceTimer may appear anywhere in a tag, and
 * Off is the soundtrack value meaning stop.
 */
namespace ObreVo.Novel.Models.Tags
{
    public class TagSeparators
    {
        /// <summary>
        /// Splits "Name: line" text into a speaker and the spoken text.
        /// </summary>
        public static readonly string Actor = ": ";
        public static readonly string Location = "Location ";
        public static readonly string LocationEvent = "LocationEvent ";
        public static readonly string Chat = "Chat";
        public static readonly string Cards = "Cards ";
        public static readonly string Tutorial = "Tutorial ";
        public static readonly string Event = "Event ";
        public static readonly string LongEvent = "LongEvent ";
        public static readonly string LongEventOff = "LongEventOff ";
        public static readonly string ShowObject = "ShowObject ";
        public static readonly string HideObject = "HideObject";
        public static readonly string GoodChoice = "@good";
        public static readonly string BadChoice = "@bad";
        public static readonly string ChoiceTimer = "choice_timer";
        public static readonly string PlayerName = "@playername@";
        public static readonly string Soundtrack = "Soundtrack ";
        public static readonly string SoundPoint = "SoundPoint ";
        public static readonly string AmbientTrack = "AmbientTrack ";
        public static readonly string AmbientPoint = "AmbientPoint ";
        public static readonly string AmbientPointOff = "AmbientPointOff ";
        public static readonly string Off = "off";
    }
}
