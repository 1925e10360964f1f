// Stand-in for UnityEngine.SpriteMask (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class SpriteMask : Renderer
    {
        public Sprite sprite { get; set; }
    }
}
