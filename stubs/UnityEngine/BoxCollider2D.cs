// Stand-in for UnityEngine.BoxCollider2D (Unity engine), for running the game headless.
namespace UnityEngine
{
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
    }
}
