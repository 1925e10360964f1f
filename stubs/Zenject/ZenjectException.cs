// Stand-in for Zenject.ZenjectException (Zenject), for running the game headless.
using System;

namespace Zenject
{
    public class ZenjectException : Exception
    {
        public ZenjectException(string message) : base(message)
        {
        }
    }
}
