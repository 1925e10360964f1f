// Stand-in for UnityEngine.Renderer (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material _material;

        public bool enabled { get; set; } = true;
        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        // Never null, as in Unity, where a renderer always has a material.
        public Material material
        {
            get => _material ??= new Material(Shader.Find("Sprites/Default"));
            set => _material = value;
        }

        // World-space box; transform rotation is ignored.
        public Bounds bounds
        {
            get
            {
                Bounds local = localBounds;
                Vector3 scale = transform.lossyScale;
                Vector3 size = Vector3.Scale(local.size, scale);
                size = new Vector3(System.Math.Abs(size.x), System.Math.Abs(size.y), System.Math.Abs(size.z));
                return new Bounds(transform.position + Vector3.Scale(local.center, scale), size);
            }
        }

        protected virtual Bounds localBounds => new Bounds(Vector3.zero, Vector3.zero);
    }
}
