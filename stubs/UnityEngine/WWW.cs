// Stand-in for UnityEngine.WWW (Unity engine), for running the game headless; it reads local files only, at once.
using System;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private byte[] _bytes;

        public WWW(string url)
        {
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
            if (url.Contains("://") && !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                return;
            if (File.Exists(path))
                _bytes = File.ReadAllBytes(path);
        }

        // The read happens in the constructor, so busy-waits and awaits end at once.
        public bool isDone => true;

        public byte[] bytes => _bytes ?? Array.Empty<byte>();

        // Like Unity, each read decodes a new texture; data that is no image gives Unity's 8x8 placeholder.
        public Texture2D texture
        {
            get
            {
                try
                {
                    ImageResult image = ImageResult.FromMemory(bytes, ColorComponents.RedGreenBlueAlpha);
                    return new Texture2D(image.Width, image.Height);
                }
                catch (Exception)
                {
                    return new Texture2D(8, 8);
                }
            }
        }

        public Texture2D textureNonReadable => texture;

        // Releases the data read; textures made before stay valid.
        public void Dispose() => _bytes = null;
    }
}
