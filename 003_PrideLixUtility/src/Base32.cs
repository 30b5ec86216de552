/*
 * Converts bytes to and from unpadded base 32 text by passing bits through an int buffer: encoding
 * takes 5 bits per character, decoding gives 8 bits per byte.
 */
using System;
using System.Text;

namespace PrideLix.Utility
{
    /// <summary>
    /// RFC 4648 base 32 text (A-Z, 2-7), without padding.
    /// </summary>
    public static class Base32
    {
        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        public static string ToBase32String(byte[] data)
        {
            // Capacity rounds up: 2 bytes are 16 bits, so (16 + 4) / 5 = 4 characters.
            var result = new StringBuilder((data.Length * 8 + 4) / 5);
            int buffer = 0, bits = 0;
            foreach (var b in data)
            {
                buffer = (buffer << 8) | b;
                bits += 8;
                while (bits >= 5)
                {
                    bits -= 5;
                    result.Append(Alphabet[(buffer >> bits) & 31]);
                }
            }
            // Leftover bits are padded with zeros on the right; with 16 bits, 1 bit remains and is
            // shifted left by 4.
            if (bits > 0) result.Append(Alphabet[(buffer << (5 - bits)) & 31]);
            return result.ToString();
        }

        public static byte[] FromBase32String(string text)
        {
            text = text.TrimEnd('=').ToUpperInvariant();
            // Length rounds down, so padding bits are dropped: 4 characters give 20 bits, which
            // makes 2 bytes.
            var result = new byte[text.Length * 5 / 8];
            int buffer = 0, bits = 0, index = 0;
            foreach (var c in text)
            {
                var value = Alphabet.IndexOf(c);
                if (value < 0) throw new FormatException($"'{c}' is not a base 32 character.");
                buffer = (buffer << 5) | value;
                bits += 5;
                if (bits >= 8)
                {
                    bits -= 8;
                    result[index++] = (byte)(buffer >> bits);
                }
            }
            return result;
        }
    }
}
