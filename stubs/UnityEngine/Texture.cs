// Stand-in for UnityEngine.Texture (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
}
