// Stand-in for Ink.Runtime.StoryException (ink runtime), for running the game headless.
using System;

namespace Ink.Runtime
{
    public class StoryException : Exception
    {
        public StoryException(string message) : base(message)
        {
        }
    }
}
