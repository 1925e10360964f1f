// Stand-in for UnityEngine.Debug (Unity engine), for running the game headless; lines go to UnityHost.logs and errors.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        // A release player.
        public static bool isDebugBuild => false;

        public static void Log(object message) => UnityHost.AddLog(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => UnityHost.AddLog("Warning: " + message);
        public static void LogError(object message) => UnityHost.AddError(message?.ToString() ?? "Null");
        public static void LogException(Exception exception) => UnityHost.AddError(exception.ToString());
    }
}
