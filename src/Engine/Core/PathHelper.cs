using UnityEngine;

namespace Engine.Core
{
    public static class PathHelper
    {
        public static string Validate(string path)
        {
            if (path.Contains("://"))
                return path;

            return "file://" + path;
        }
    }
}
