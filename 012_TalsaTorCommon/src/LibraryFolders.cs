using System.Drawing.Text;
using System.IO;
using System.Linq;

namespace TalsaTor.Common
{
    /// <summary>
    /// The fonts folder of the style library (TalsaTor.Data StyleLibrary) is loaded here.
    /// </summary>
    public sealed partial class FontManager
    {
        readonly PrivateFontCollection m_fonts = new PrivateFontCollection();

        /// <summary>Adds the .ttf and .otf font files of the folder; a missing folder adds none.</summary>
        public void LoadDirectory(string directory)
        {
            if (!Directory.Exists(directory)) return;
            foreach (var file in Directory.GetFiles(directory).Where(f => f.EndsWith(".ttf") || f.EndsWith(".otf")))
                m_fonts.AddFontFile(file);
        }
    }

    /// <summary>
    /// The icon and cache folders of the style library.
    /// </summary>
    public sealed partial class SymbolCache
    {
        public string IconDir { get; set; }

        public string CacheDir { get; set; }
    }
}
