// Small stand-in theme for DockPanelSuite 3.1.1: the VS themes (ThemeVS20xx packages) are not served here.
// Drag outline, dock indicators and window splitters painted as plain rectangles.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor.DockPanelTheme
{
    /// <summary>
    /// Half-transparent rectangle showing where a dragged window would dock.
    /// </summary>
    internal class BasicDockOutline : DockOutlineBase
    {
        private readonly DragForm m_form = new DragForm { BackColor = SystemColors.ActiveCaption, Opacity = 0.5 };

        protected override void OnShow()
        {
            Rectangle rect = Rectangle.Empty;
            if (!FloatWindowBounds.IsEmpty)
                rect = FloatWindowBounds;
            else if (DockTo is DockPanel panel)
            {
                Rectangle area = FlagFullEdge ? panel.DockArea : panel.DocumentWindowBounds;
                // A fixed quarter of the panel area is outlined, whatever the panel's
                // DockLeftPortion and other portion settings hold; DockPanelSuite's own outline
                // sizes the docked window from those settings.
                rect = Part(panel.RectangleToScreen(area), Dock, 4);
            }
            else if (DockTo is DockPane pane)
                rect = Part(pane.RectangleToScreen(pane.DisplayingRectangle), Dock, 2);

            if (rect.IsEmpty)
                m_form.Hide();
            else
            {
                m_form.Bounds = rect;
                if (!m_form.Visible)
                    m_form.Show(false);
            }
        }

        protected override void OnClose() => m_form.Close();

        /// <summary>
        /// The 1/divisor part of rect at the given side; all of it for Fill.
        /// </summary>
        private static Rectangle Part(Rectangle rect, DockStyle dock, int divisor)
        {
            switch (dock)
            {
                case DockStyle.Left: return new Rectangle(rect.X, rect.Y, rect.Width / divisor, rect.Height);
                case DockStyle.Right: return new Rectangle(rect.Right - rect.Width / divisor, rect.Y, rect.Width / divisor, rect.Height);
                case DockStyle.Top: return new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / divisor);
                case DockStyle.Bottom: return new Rectangle(rect.X, rect.Bottom - rect.Height / divisor, rect.Width, rect.Height / divisor);
                case DockStyle.Fill: return rect;
                default: return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Paints one indicator square: a frame with the side it docks to filled in.
        /// </summary>
        internal static void Paint(Graphics g, Rectangle r, DockStyle dock, bool active)
        {
            r.Width -= 1;
            r.Height -= 1;
            g.FillRectangle(active ? SystemBrushes.ActiveCaption : SystemBrushes.Window, r);
            g.DrawRectangle(SystemPens.ControlDark, r);
            Rectangle inner = Rectangle.Inflate(r, -4, -4);
            g.DrawRectangle(SystemPens.ControlDarkDark, inner);
            inner.Width += 1;
            inner.Height += 1;
            g.FillRectangle(SystemBrushes.ControlDarkDark, Part(inner, dock, 3));
        }
    }

    /// <summary>
    /// Indicator at an edge of the panel.
    /// </summary>
    internal class BasicPanelIndicator : Control, DockPanel.IPanelIndicator
    {
        private readonly DockStyle m_dock;
        private DockStyle m_status;

        public BasicPanelIndicator(DockStyle dock)
        {
            m_dock = dock;
            Size = new Size(28, 28);
        }

        public DockStyle Status
        {
            get { return m_status; }
            set { m_status = value; Invalidate(); }
        }

        public DockStyle HitTest(Point pt) => Visible && ClientRectangle.Contains(PointToClient(pt)) ? m_dock : DockStyle.None;

        protected override void OnPaint(PaintEventArgs e) => BasicDockOutline.Paint(e.Graphics, ClientRectangle, m_dock, m_status == m_dock);
    }

    /// <summary>
    /// Cross of five indicators in the middle of a pane: left, right, top, bottom and fill.
    /// </summary>
    internal class BasicPaneIndicator : Control, DockPanel.IPaneIndicator
    {
        private const int Cell = 28;
        private static readonly DockStyle[] Styles = { DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom };
        private static readonly Point[] Cells = { new Point(1, 0), new Point(0, 1), new Point(1, 1), new Point(2, 1), new Point(1, 2) };
        private DockStyle m_status;

        public BasicPaneIndicator()
        {
            Size = new Size(3 * Cell, 3 * Cell);
            Region = new Region(DisplayingGraphicsPath);
        }

        private static Rectangle CellBounds(int i) => new Rectangle(Cells[i].X * Cell, Cells[i].Y * Cell, Cell, Cell);

        public GraphicsPath DisplayingGraphicsPath
        {
            get
            {
                var path = new GraphicsPath();
                for (int i = 0; i < Cells.Length; i++)
                    path.AddRectangle(CellBounds(i));
                return path;
            }
        }

        public DockStyle Status
        {
            get { return m_status; }
            set { m_status = value; Invalidate(); }
        }

        public DockStyle HitTest(Point pt)
        {
            if (!Visible)
                return DockStyle.None;
            pt = PointToClient(pt);
            for (int i = 0; i < Cells.Length; i++)
                if (CellBounds(i).Contains(pt))
                    return Styles[i];
            return DockStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            for (int i = 0; i < Cells.Length; i++)
                BasicDockOutline.Paint(e.Graphics, CellBounds(i), Styles[i], m_status == Styles[i]);
        }
    }

    /// <summary>
    /// Splitter between a dock window (or auto-hide window) and the rest of the panel.
    /// </summary>
    internal class BasicWindowSplitter : SplitterBase
    {
        private readonly ISplitterHost m_host;

        public BasicWindowSplitter(ISplitterHost host)
        {
            m_host = host;
            BackColor = SystemColors.Control;
        }

        protected override int SplitterSize => m_host.IsDockWindow ? m_host.DockPanel.Theme.Measures.SplitterSize : m_host.DockPanel.Theme.Measures.AutoHideSplitterSize;

        protected override void StartDrag() => m_host.DockPanel.BeginDrag(m_host, m_host.DragControl.RectangleToScreen(Bounds));
    }
}
