using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Group box with an icon beside its caption; clicking the caption folds the contents away.
    /// SizeToFitContents makes the box as tall as its docked contents.
    /// </summary>
    public class CollapsibleGroupBox : GroupBox
    {
        private const int CaptionHeight = 20;
        private bool m_collapsed;
        private int m_expandedHeight;

        /// <summary>
        /// Icon drawn before the caption.
        /// </summary>
        [DefaultValue(null)]
        public Icon Icon { get; set; }

        [DefaultValue(true)]
        public bool SizeToFitContents { get; set; } = true;

        /// <summary>
        /// True while the contents are folded away.
        /// </summary>
        [DefaultValue(false)]
        public bool Collapsed
        {
            get => m_collapsed;
            set
            {
                if (m_collapsed == value) return;
                if (value) m_expandedHeight = Height;
                m_collapsed = value;
                foreach (Control c in Controls) c.Visible = !value;
                Height = value ? CaptionHeight : m_expandedHeight;
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (m_collapsed) return new Size(Width, CaptionHeight);
            if (!SizeToFitContents) return base.GetPreferredSize(proposedSize);
            int height = Padding.Vertical + CaptionHeight;
            foreach (Control c in Controls)
                if (c.Visible) height += c.Height + c.Margin.Vertical;
            return new Size(Width, height);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < CaptionHeight) Collapsed = !Collapsed;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Icon == null) return;
            e.Graphics.DrawIcon(Icon, new Rectangle(2, 0, 16, 16));
        }
    }
}
