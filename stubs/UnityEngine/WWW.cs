// Stand-in for UnityEngine.WWW (Unity engine), for running the game headless; it reads local files only, at once.
using System;
using System.IO;
using System.Text;
using StbImageSharp;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly byte[] _bytes;

        public WWW(string url)
        {
            this.url = url;
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
            if (url.Contains("://") && !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                error = "Only local files can be read headless: " + url;
            else if (!File.Exists(path))
                error = "Couldn't open file " + path;
            else
                _bytes = File.ReadAllBytes(path);
        }

        public string url { get; }
        public string error { get; }

        // The read happens in the constructor, so busy-waits and awaits end at once.
        public bool isDone => true;
        public float progress => 1f;
        public override bool keepWaiting => false;

        public byte[] bytes => _bytes ?? Array.Empty<byte>();

        public string text
        {
            get
            {
                using var reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true);
                return reader.ReadToEnd();
            }
        }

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

        public void Dispose()
        {
        }
    }
}
