// Stand-in for UnityEngine.RectTransform (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
    }
}
