// Stand-in for UnityEngine.ScreenCapture (Unity engine), for running the game headless.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public static class ScreenCapture
    {
        private static uint[] _crcTable;

        // Nothing is rendered headless, so the shot is an opaque black PNG of the screen's size.
        public static void CaptureScreenshot(string filename)
        {
            // The file is written at once, whereas Unity writes it only after the current frame
            // has rendered.
            File.WriteAllBytes(Path.GetFullPath(filename), EncodeBlankPng(Screen.width, Screen.height));
        }

        private static byte[] EncodeBlankPng(int width, int height)
        {
            using var png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A });

            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8; // bit depth
            header[9] = 2; // truecolour RGB
            WriteChunk(png, "IHDR", header);

            using (var pixels = new MemoryStream())
            {
                // Each scanline is a filter-type byte (0, none) followed by its RGB bytes.
                using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
                {
                    var row = new byte[1 + width * 3];
                    for (int y = 0; y < height; y++)
                        zlib.Write(row);
                }
                WriteChunk(png, "IDAT", pixels.ToArray());
            }

            WriteChunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        private static void WriteChunk(Stream png, string type, byte[] data)
        {
            var buffer = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(buffer, data.Length);
            png.Write(buffer);
            byte[] typeBytes = Encoding.ASCII.GetBytes(type);
            png.Write(typeBytes);
            png.Write(data);
            uint crc = Crc32(Crc32(0xFFFFFFFFu, typeBytes), data) ^ 0xFFFFFFFFu;
            BinaryPrimitives.WriteUInt32BigEndian(buffer, crc);
            png.Write(buffer);
        }

        private static uint Crc32(uint crc, byte[] data)
        {
            if (_crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                _crcTable = table;
            }
            foreach (byte b in data)
                crc = _crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc;
        }
    }
}
