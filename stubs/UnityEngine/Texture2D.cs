// Stand-in for UnityEngine.Texture2D (Unity engine), for running the game headless; holds the size only.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
