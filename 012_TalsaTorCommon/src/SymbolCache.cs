using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TalsaTor.Common
{
    /// <summary>
    /// Symbol images cached by name as PNG bytes, shared through <see cref="Singleton{T}"/>.
    /// </summary>
    public sealed partial class SymbolCache
    {
        readonly Dictionary<string, byte[]> m_symbols = new Dictionary<string, byte[]>();

        SymbolCache()
        {
        }

        /// <summary>Stores the image under the name, replacing any earlier one.</summary>
        public void Add(string name, Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                lock (m_symbols)
                    m_symbols[name] = stream.ToArray();
            }
        }

        /// <summary>True if an image is stored under the name; false for no name.</summary>
        public bool Contains(string name)
        {
            lock (m_symbols)
                return name != null && m_symbols.ContainsKey(name);
        }

        /// <summary>The stored image's bytes.</summary>
        public byte[] Retrieve(string name)
        {
            lock (m_symbols)
                return m_symbols[name];
        }
    }
}
