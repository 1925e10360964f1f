// Stand-in for UnityEngine.Renderer (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material _material;

        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }

        // Never null, as in Unity, where a renderer always has a material.
        public Material material
        {
            get => _material ??= new Material(Shader.Find("Sprites/Default"));
            set => _material = value;
        }
    }
}
