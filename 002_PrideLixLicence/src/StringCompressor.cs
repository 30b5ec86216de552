/*
 * Round-trips text through UTF-8 and raw Deflate data with no zlib or gzip header;
 * DecompressString expects that same raw format.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Compression;

namespace PrideLix.Licence
{
    public static class StringCompressor
    {
        public static byte[] CompressString(string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            MemoryStream ms = new MemoryStream();
            // leaveOpen true keeps ms usable after zip is disposed, and disposing zip is what
            // flushes the final compressed block into ms.
            using (DeflateStream zip = new DeflateStream(ms, CompressionMode.Compress, true))
            {
                zip.Write(buffer, 0, buffer.Length);
            }

            // Rewinds before the read, otherwise reading starts at the end and copies nothing.
            ms.Position = 0;

            byte[] compressed = new byte[ms.Length];
            ms.Read(compressed, 0, compressed.Length);

            return compressed;
        }

        public static string DecompressString(byte[] compressedText)
        {
            using (var ms = new MemoryStream())
            {
                ms.Write(compressedText, 0, compressedText.Length);

                byte[] buffer;

                ms.Position = 0;
                using (DeflateStream zip = new DeflateStream(ms, CompressionMode.Decompress))
                using (var output = new MemoryStream())
                {
                    zip.CopyTo(output);
                    buffer = output.ToArray();
                }

                return Encoding.UTF8.GetString(buffer);
            }
        }
    }
}
