// Stand-in for UnityEngine.SpriteRenderer (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        private Vector2? _size;

        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }

        // The sprite's own size until set (Unity uses a set size for sliced and tiled drawing).
        public Vector2 size
        {
            get => _size ?? (sprite != null ? (Vector2)sprite.bounds.size : Vector2.zero);
            set => _size = value;
        }

        protected override Bounds localBounds
        {
            get
            {
                if (sprite == null)
                    return base.localBounds;
                Bounds b = sprite.bounds;
                Vector3 c = b.center;
                if (flipX)
                    c.x = -c.x;
                return new Bounds(c, _size.HasValue ? new Vector3(_size.Value.x, _size.Value.y, 0f) : b.size);
            }
        }
    }
}
