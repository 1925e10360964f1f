// Stand-in for UnityEngine.Shader (Unity engine), for running the game headless.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }
}
