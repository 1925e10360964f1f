// Stand-in for UnityEngine.Collider2D (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
    }
}
