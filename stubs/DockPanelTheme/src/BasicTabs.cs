// Small stand-in theme for DockPanelSuite 3.1.1: the VS themes (ThemeVS20xx packages) are not served here.
// Tab strips and captions painted as plain rectangles and text.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor.DockPanelTheme
{
    /// <summary>
    /// Tabs of a pane: documents along the top, tool windows along the bottom when there are two or more.
    /// </summary>
    internal class BasicDockPaneStrip : DockPaneStripBase
    {
        private const int CloseWidth = 16;

        public BasicDockPaneStrip(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Font = SystemFonts.MenuFont;
        }

        private bool IsDocument => Appearance == DockPane.AppearanceStyle.Document;

        protected override int MeasureHeight()
        {
            if (!IsDocument && (DockPane.IsAutoHide || Tabs.Count <= 1))
                return 0;
            return Font.Height + 8;
        }

        /// <summary>
        /// Tabs laid out left to right, shrunk evenly when they do not fit.
        /// </summary>
        private List<Rectangle> Layout()
        {
            var widths = new List<int>();
            int total = 0;
            foreach (Tab tab in Tabs)
            {
                int w = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 12 + (IsDocument ? CloseWidth : 0);
                widths.Add(w);
                total += w;
            }
            var rects = new List<Rectangle>();
            int x = 0;
            foreach (int w in widths)
            {
                int width = total > Width && total > 0 ? w * Width / total : w;
                rects.Add(new Rectangle(x, 0, width, Height));
                x += width;
            }
            return rects;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            int index = Tabs.IndexOf(tab);
            return index < 0 ? Rectangle.Empty : Layout()[index];
        }

        protected override int HitTest(Point point)
        {
            var rects = Layout();
            for (int i = 0; i < rects.Count; i++)
                if (rects[i].Contains(point))
                    return i;
            return -1;
        }

        /// <summary>
        /// Tabs shrink to fit here rather than scroll, so there is nothing to bring into view; the
        /// VS themes of DockPanelSuite instead hide document tabs that do not fit and list them
        /// under an overflow button.
        /// </summary>
        protected override void EnsureTabVisible(IDockContent content) => Invalidate();

        public override GraphicsPath GetOutline(int index)
        {
            var path = new GraphicsPath();
            Rectangle rect = DockPane.RectangleToClient(RectangleToScreen(Layout()[index]));
            path.AddRectangle(rect);
            return path;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A click on the cross of the active document tab closes it.
            int index = HitTest(e.Location);
            if (e.Button == MouseButtons.Left && IsDocument && index >= 0 && Tabs[index].Content == DockPane.ActiveContent
                && e.X >= Layout()[index].Right - CloseWidth && Tabs[index].Content.DockHandler.CloseButton)
            {
                TryCloseTab(index);
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnRefreshChanges() => Invalidate();

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            var rects = Layout();
            for (int i = 0; i < rects.Count; i++)
            {
                IDockContent content = Tabs[i].Content;
                bool active = content == DockPane.ActiveContent;
                Rectangle r = rects[i];
                r.Width -= 1;
                r.Height -= 1;
                using (var back = new SolidBrush(active ? (DockPane.IsActivated ? SystemColors.ActiveCaption : SystemColors.Window) : SystemColors.Control))
                    g.FillRectangle(back, r);
                g.DrawRectangle(SystemPens.ControlDark, r);
                Color fore = active && DockPane.IsActivated ? SystemColors.ActiveCaptionText : SystemColors.ControlText;
                Rectangle text = new Rectangle(r.X + 6, r.Y, r.Width - 12 - (IsDocument ? CloseWidth : 0), r.Height);
                TextRenderer.DrawText(g, content.DockHandler.TabText, Font, text, fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                if (IsDocument && active && content.DockHandler.CloseButton)
                    TextRenderer.DrawText(g, "x", Font, new Rectangle(r.Right - CloseWidth - 2, r.Y, CloseWidth, r.Height), fore,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }

    /// <summary>
    /// Caption of a tool window pane: its text and a close cross.
    /// </summary>
    internal class BasicDockPaneCaption : DockPaneCaptionBase
    {
        public BasicDockPaneCaption(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Font = SystemFonts.MenuFont;
        }

        protected override int MeasureHeight() => Font.Height + 6;

        /// <summary>
        /// The caption has only a close cross; the VS theme captions also carry auto-hide and
        /// options buttons, so a window cannot be pinned or unpinned from its caption here.
        /// </summary>
        private Rectangle CloseBounds => new Rectangle(Width - Height, 0, Height, Height);

        private bool CanClose => DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButton
            && DockPane.ActiveContent.DockHandler.CloseButtonVisible;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && CanClose && CloseBounds.Contains(e.Location))
                DockPane.CloseActiveContent();
            else
                base.OnMouseDown(e);
        }

        protected override void OnRefreshChanges() => Invalidate();

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            bool active = DockPane.IsActivated;
            g.Clear(active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
            Color fore = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
            TextRenderer.DrawText(g, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - Height - 4, Height), fore,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            if (CanClose)
                TextRenderer.DrawText(g, "x", Font, CloseBounds, fore,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }

    /// <summary>
    /// Tabs of auto-hidden windows along the four edges of the panel.
    /// </summary>
    internal class BasicAutoHideStrip : AutoHideStripBase
    {
        public BasicAutoHideStrip(DockPanel panel) : base(panel)
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Font = SystemFonts.MenuFont;
        }

        protected override int MeasureHeight() => Font.Height + 8;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // The strip spans the whole panel and relies on its Region to show only the edges; Mono ignores
            // child regions, so it stays behind the dock windows (which leave the edges free) instead.
            if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                Parent.Controls.SetChildIndex(this, Parent.Controls.Count - 1);
        }

        private IEnumerable<(Tab Tab, Rectangle Bounds)> Layout()
        {
            var sides = new[] { (DockState.DockLeftAutoHide, PanesLeft), (DockState.DockRightAutoHide, PanesRight),
                (DockState.DockTopAutoHide, PanesTop), (DockState.DockBottomAutoHide, PanesBottom) };
            foreach (var (state, panes) in sides)
            {
                Rectangle strip = GetTabStripRectangle(state);
                bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                int pos = vertical ? strip.Top : strip.Left;
                foreach (Pane pane in panes)
                    foreach (Tab tab in pane.AutoHideTabs)
                    {
                        int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 12;
                        yield return (tab, vertical ? new Rectangle(strip.X, pos, strip.Width, length) : new Rectangle(pos, strip.Y, length, strip.Height));
                        pos += length + 2;
                    }
            }
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            foreach (var item in Layout())
                if (item.Tab == tab)
                    return item.Bounds;
            return Rectangle.Empty;
        }

        protected override IDockContent HitTest(Point point)
        {
            foreach (var item in Layout())
                if (item.Bounds.Contains(point))
                    return item.Tab.Content;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            foreach (var item in Layout())
            {
                Rectangle r = item.Bounds;
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                string text = item.Tab.Content.DockHandler.TabText;
                if (r.Height > r.Width)
                {
                    // Text of the left and right edges reads top to bottom.
                    var state = g.Save();
                    g.TranslateTransform(r.Right, r.Top);
                    g.RotateTransform(90);
                    using (var center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                        g.DrawString(text, Font, SystemBrushes.ControlText, new RectangleF(0, 0, r.Height, r.Width), center);
                    g.Restore(state);
                }
                else
                    TextRenderer.DrawText(g, text, Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }
}
