// Small stand-in for the Aga.Controls TreeViewAdv library (not served here): only the members the callers use.
using System;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    /// <summary>
    /// A column of a TreeViewAdv with UseColumns: header text and width; node controls name it as ParentColumn.
    /// </summary>
    public class TreeColumn
    {
        public string Header { get; set; } = "";

        public SortOrder SortOrder { get; set; }

        public string TooltipText { get; set; }

        public int Width { get; set; } = 50;

        /// <summary>
        /// Alignment of the header text.
        /// </summary>
        public HorizontalAlignment TextAlign { get; set; }

        /// <summary>
        /// Width before the first ScaleColumns call; 0 until then.
        /// </summary>
        internal int BaseWidth { get; set; }

        public event EventHandler<DrawColHeaderBgEventArgs> DrawColHeaderBg;

        internal void OnDrawColHeaderBg(DrawColHeaderBgEventArgs e) => DrawColHeaderBg?.Invoke(this, e);
    }
}
