/*
 * Valueless result type, used as T for an AsyncState that returns nothing.
 */
using System;
using Zenject;

namespace Engine.Core
{
    public struct Void
    {
        public static Void Empty;
    }
}
