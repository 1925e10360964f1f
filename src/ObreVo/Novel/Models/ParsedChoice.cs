/*
 * Pairs an ink Choice with its ChoiceType and display text.
 */
using Ink.Runtime;

namespace ObreVo.Novel.Models
{
    public class ParsedChoice
    {
        public Choice choice;
        public ChoiceType choiceType;
        public string text;
    }
}
