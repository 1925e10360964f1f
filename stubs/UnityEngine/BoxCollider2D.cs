// Stand-in for UnityEngine.BoxCollider2D (Unity engine), for running the game headless.
namespace UnityEngine
{
    public sealed class BoxCollider2D : Behaviour
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
    }
}
