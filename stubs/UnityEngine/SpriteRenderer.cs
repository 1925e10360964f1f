// Stand-in for UnityEngine.SpriteRenderer (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
