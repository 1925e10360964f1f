/*
 * Internal callbacks for native messages: one takes a raw string, the other a string-to-string
 * dictionary.
 */
using System.Collections.Generic;

namespace LunarConsolePlugin
{
    internal delegate void LunarConsoleNativeMessageCallback(string message);
    internal delegate void LunarConsoleNativeMessageHandler(IDictionary<string, string> data);
}
