// Small stand-in for the Aga.Controls TreeViewAdv library (not served here): only the members the callers use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
    /// <summary>
    /// A model-driven tree with columns: reads its nodes from an ITreeModel, paints each row with its node
    /// controls, expands, selects one node and raises the mouse and drag events.
    /// </summary>
    public class TreeViewAdv : Control
    {
        private const int Indent = 19;

        private readonly VScrollBar m_scroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private readonly ToolTip m_toolTip = new ToolTip();
        private ITreeModel m_model;
        private TreeNodeAdv m_root;
        private TreeNodeAdv m_selected;
        private List<TreeNodeAdv> m_rows;
        private int m_updateCount;
        private TreeNodeAdv m_mouseDownNode;
        private Point m_mouseDownPoint;
        private bool m_editOnUp;
        private bool m_dragStarted;
        private TreeColumn m_tipColumn;
        private DropPosition m_dropPosition;

        public TreeViewAdv()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Root = null;
            m_scroll.ValueChanged += (s, e) => Invalidate();
            Controls.Add(m_scroll);
        }

        #region Properties

        public bool AutoHeaderHeight { get; set; }

        public bool AutoRowHeight { get; set; }

        public BorderStyle BorderStyle { get; set; } = BorderStyle.Fixed3D;

        public int ColumnHeaderHeight { get; set; } = 20;

        public List<TreeColumn> Columns { get; } = new List<TreeColumn>();

        /// <summary>
        /// Never read in this stub, so no tool tips are shown for nodes, unlike the library, which
        /// gets node tool tips from this provider.
        /// </summary>
        public object DefaultToolTipProvider { get; set; }

        /// <summary>
        /// Never read in this stub, so no image of the dragged nodes follows the mouse, unlike the
        /// library, which draws one when this is set.
        /// </summary>
        public bool DisplayDraggingNodes { get; set; }

        public Color DragDropMarkColor { get; set; } = Color.Black;

        public float DragDropMarkWidth { get; set; } = 3f;

        /// <summary>
        /// The node under the mouse while something is dragged over the tree.
        /// </summary>
        public DropPosition DropPosition => m_dropPosition;

        /// <summary>
        /// Never read in this stub, so the selected node's whole row is always filled in OnPaint.
        /// In the library, with this off, only the node's controls show the selection.
        /// </summary>
        public bool FullRowSelect { get; set; }

        public Color FullRowSelectActiveColor { get; set; } = SystemColors.Highlight;

        public Color FullRowSelectInactiveColor { get; set; } = SystemColors.InactiveCaption;

        public bool HighlightDropPosition { get; set; } = true;

        /// <summary>
        /// Nodes expanded before the model's StructureChanged are expanded again after it.
        /// </summary>
        public bool KeepNodesExpanded { get; set; }

        /// <summary>
        /// Used in this stub only for the border of the expander box. No lines joining parents and
        /// children are drawn, unlike the library, which draws them by default.
        /// </summary>
        public Color LineColor { get; set; } = SystemColors.ControlDark;

        public List<NodeControl> NodeControls { get; } = new List<NodeControl>();

        /// <summary>
        /// Never read in this stub, so every child the model returns is shown, unlike the library,
        /// which hides the nodes this filter rejects.
        /// </summary>
        public object NodeFilter { get; set; }

        public int RowHeight { get; set; } = 16;

        public bool UseColumns { get; set; }

        public ITreeModel Model
        {
            get { return m_model; }
            set
            {
                if (m_model != null)
                {
                    m_model.NodesChanged -= Model_NodesChanged;
                    m_model.NodesInserted -= Model_NodesInserted;
                    m_model.NodesRemoved -= Model_NodesRemoved;
                    m_model.StructureChanged -= Model_StructureChanged;
                }
                m_model = value;
                if (m_model != null)
                {
                    m_model.NodesChanged += Model_NodesChanged;
                    m_model.NodesInserted += Model_NodesInserted;
                    m_model.NodesRemoved += Model_NodesRemoved;
                    m_model.StructureChanged += Model_StructureChanged;
                }
                Root = null;
            }
        }

        /// <summary>
        /// The invisible node above the first level; setting null starts a fresh one read from the model.
        /// </summary>
        public TreeNodeAdv Root
        {
            get { return m_root; }
            set
            {
                m_root = value ?? new TreeNodeAdv(this, null);
                m_selected = null;
                m_root.IsExpanded = true;
            }
        }

        /// <summary>
        /// Every node read so far, depth first.
        /// </summary>
        public IEnumerable<TreeNodeAdv> AllNodes => Descendants(m_root);

        /// <summary>
        /// This stub keeps at most one selected node. The library also has SelectedNodes and a
        /// SelectionMode that allow several, which drags and ItemDrag then carry together.
        /// </summary>
        public TreeNodeAdv SelectedNode
        {
            get { return m_selected; }
            set
            {
                if (m_selected == value)
                    return;
                m_selected = value;
                Invalidate();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private int RowH => AutoRowHeight ? Math.Max(RowHeight, Font.Height + 4) : RowHeight;

        private int HeaderH => !UseColumns ? 0 : AutoHeaderHeight ? Math.Max(ColumnHeaderHeight, Font.Height + 6) : ColumnHeaderHeight;

        private int ContentWidth => ClientSize.Width - (m_scroll.Visible ? m_scroll.Width : 0);

        private int VisibleRowCount => Math.Max(1, (ClientSize.Height - HeaderH) / RowH);

        private int FirstRow => m_scroll.Value;

        /// <summary>
        /// Visible nodes in display order.
        /// </summary>
        private List<TreeNodeAdv> Rows
        {
            get
            {
                if (m_rows == null)
                {
                    m_rows = new List<TreeNodeAdv>();
                    AddRows(m_root);
                }
                return m_rows;
            }
        }

        #endregion

        public event ItemDragEventHandler ItemDrag;

        public event EventHandler<TreeNodeAdvMouseEventArgs> NodeMouseClick;

        public event EventHandler SelectionChanged;

        #region Public methods

        public void BeginUpdate() => m_updateCount++;

        public void EndUpdate()
        {
            if (m_updateCount > 0)
                m_updateCount--;
            Changed();
        }

        public TreeNodeAdv FindNodeByTag(object tag) => AllNodes.FirstOrDefault(n => n.Tag == tag);

        /// <summary>
        /// Expands the node's parents and scrolls it into view.
        /// </summary>
        public void EnsureVisible(TreeNodeAdv node)
        {
            for (TreeNodeAdv parent = node.Parent; parent != null && parent != m_root; parent = parent.Parent)
                if (!parent.IsExpanded)
                    parent.IsExpanded = true;
            int index = Rows.IndexOf(node);
            if (index < 0)
                return;
            UpdateScrollBar();
            if (index < FirstRow)
                m_scroll.Value = index;
            else if (index >= FirstRow + VisibleRowCount)
                m_scroll.Value = Math.Min(m_scroll.Maximum, index - VisibleRowCount + 1);
        }

        /// <summary>
        /// Drags the selected nodes as a TreeNodeAdv[].
        /// </summary>
        public void DoDragDropSelectedNodes(DragDropEffects allowedEffects)
        {
            if (m_selected != null)
                DoDragDrop(new[] { m_selected }, allowedEffects);
        }

        /// <summary>
        /// Sets each column's width to its width before the first call times factor.Width (a total factor, not a step).
        /// </summary>
        public void ScaleColumns(SizeF factor)
        {
            foreach (TreeColumn column in Columns)
            {
                if (column.BaseWidth == 0)
                    column.BaseWidth = column.Width;
                column.Width = (int)(column.BaseWidth * factor.Width);
            }
            Changed();
        }

        #endregion

        #region Model

        internal void Changed()
        {
            m_rows = null;
            if (m_updateCount > 0)
                return;
            UpdateScrollBar();
            Invalidate();
        }

        internal void ReadChildren(TreeNodeAdv node)
        {
            node.Nodes.Clear();
            node.IsLoaded = true;
            if (m_model == null)
                return;
            foreach (object tag in m_model.GetChildren(GetPath(node)))
                AddNode(node, node.Nodes.Count, tag);
        }

        private void AddNode(TreeNodeAdv parent, int index, object tag)
        {
            var node = new TreeNodeAdv(this, tag) { Parent = parent };
            parent.Nodes.Insert(index, node);
            node.IsLeaf = m_model.IsLeaf(GetPath(node));
        }

        private static TreePath GetPath(TreeNodeAdv node)
        {
            var path = new List<object>();
            for (; node.Parent != null; node = node.Parent)
                path.Insert(0, node.Tag);
            return path.Count == 0 ? TreePath.Empty : new TreePath(path.ToArray());
        }

        /// <summary>
        /// The node for a path, or null when some node on it has not been read yet.
        /// </summary>
        private TreeNodeAdv FindNode(TreePath path)
        {
            TreeNodeAdv node = m_root;
            foreach (object tag in path.FullPath)
            {
                node = node.Nodes.Find(n => n.Tag == tag);
                if (node == null)
                    return null;
            }
            return node;
        }

        private static IEnumerable<TreeNodeAdv> Descendants(TreeNodeAdv node)
        {
            foreach (TreeNodeAdv child in node.Nodes)
            {
                yield return child;
                foreach (TreeNodeAdv n in Descendants(child))
                    yield return n;
            }
        }

        private void AddRows(TreeNodeAdv node)
        {
            foreach (TreeNodeAdv child in node.Nodes)
            {
                m_rows.Add(child);
                if (child.IsExpanded)
                    AddRows(child);
            }
        }

        /// <summary>
        /// Drops the selection when the selected node is no longer in the tree.
        /// </summary>
        private void CheckSelection()
        {
            TreeNodeAdv node = m_selected;
            while (node != null && node != m_root)
                node = node.Parent;
            if (node == null)
                m_selected = null;
        }

        private void Model_NodesChanged(object sender, TreeModelEventArgs e) => Changed();

        private void Model_NodesInserted(object sender, TreeModelEventArgs e)
        {
            TreeNodeAdv parent = FindNode(e.Path);
            if (parent == null || !parent.IsLoaded)
                return;
            for (int i = 0; i < e.Children.Length; i++)
                AddNode(parent, e.Indices[i], e.Children[i]);
            Changed();
        }

        private void Model_NodesRemoved(object sender, TreeModelEventArgs e)
        {
            TreeNodeAdv parent = FindNode(e.Path);
            if (parent == null || !parent.IsLoaded)
                return;
            foreach (object child in e.Children)
            {
                TreeNodeAdv node = parent.Nodes.Find(n => n.Tag == child);
                if (node == null)
                    continue;
                parent.Nodes.Remove(node);
                node.Parent = null;
            }
            CheckSelection();
            Changed();
        }

        private void Model_StructureChanged(object sender, TreePathEventArgs e)
        {
            TreeNodeAdv node = FindNode(e.Path);
            if (node == null || !node.IsLoaded)
                return;
            var expanded = new HashSet<object>(KeepNodesExpanded ? Descendants(node).Where(n => n.IsExpanded).Select(n => n.Tag) : new object[0]);
            foreach (TreeNodeAdv child in node.Nodes)
                child.Parent = null;
            ReadChildren(node);
            Expand(node, expanded);
            CheckSelection();
            Changed();
        }

        private static void Expand(TreeNodeAdv node, HashSet<object> tags)
        {
            foreach (TreeNodeAdv child in node.Nodes.ToList())
                if (tags.Contains(child.Tag))
                {
                    child.IsExpanded = true;
                    Expand(child, tags);
                }
        }

        #endregion

        #region Layout and painting

        /// <summary>
        /// This stub has only a vertical scroll bar, so columns or rows wider than the client area
        /// are cut off, unlike the library, which also scrolls horizontally.
        /// </summary>
        private void UpdateScrollBar()
        {
            int count = Rows.Count;
            bool needed = count > VisibleRowCount;
            m_scroll.Maximum = Math.Max(0, count - 1);
            m_scroll.LargeChange = VisibleRowCount;
            m_scroll.Value = needed ? Math.Min(m_scroll.Value, count - VisibleRowCount) : 0;
            m_scroll.Visible = needed;
        }

        private Rectangle RowBounds(int index) => new Rectangle(0, HeaderH + (index - FirstRow) * RowH, ContentWidth, RowH);

        /// <summary>
        /// Columns left to right; without columns one spanning the whole width.
        /// </summary>
        private IEnumerable<(TreeColumn Column, int X, int Width)> ColumnLayout()
        {
            if (!UseColumns)
            {
                yield return (null, 0, ContentWidth);
                yield break;
            }
            int x = 0;
            foreach (TreeColumn column in Columns)
            {
                yield return (column, x, column.Width);
                x += column.Width;
            }
        }

        /// <summary>
        /// Bounds of the node controls in a row: the first column is indented by level, after the expander.
        /// </summary>
        private IEnumerable<(NodeControl Control, Rectangle Bounds)> RowLayout(TreeNodeAdv node, Rectangle row)
        {
            bool first = true;
            foreach (var column in ColumnLayout())
            {
                int x = column.X + (first ? (node.Level + 1) * Indent : 0);
                int right = column.X + column.Width;
                first = false;
                foreach (NodeControl control in NodeControls)
                {
                    if (UseColumns && control.ParentColumn != column.Column)
                        continue;
                    x += control.LeftMargin;
                    int width = Math.Min(control.MeasureWidth(node, Font), right - x);
                    if (width > 0)
                        yield return (control, new Rectangle(x, row.Y, width, row.Height));
                    x += Math.Max(0, width);
                }
            }
        }

        private static Rectangle ExpanderBounds(TreeNodeAdv node, Rectangle row) => new Rectangle(node.Level * Indent, row.Y, Indent, row.Height);

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            List<TreeNodeAdv> rows = Rows;
            for (int i = FirstRow; i < rows.Count && RowBounds(i).Top < ClientSize.Height; i++)
            {
                TreeNodeAdv node = rows[i];
                Rectangle row = RowBounds(i);
                if (node == m_selected)
                    using (var brush = new SolidBrush(Focused ? FullRowSelectActiveColor : FullRowSelectInactiveColor))
                        g.FillRectangle(brush, row);
                if (node.HasChildren)
                    DrawExpander(g, ExpanderBounds(node, row), node.IsExpanded);
                foreach (var item in RowLayout(node, row))
                    item.Control.Draw(node, g, item.Bounds, this);
                if (HighlightDropPosition && m_dropPosition.Node == node)
                    DrawDropMark(g, row);
            }
            if (UseColumns)
                DrawHeaders(g);
            if (BorderStyle != BorderStyle.None)
                ControlPaint.DrawBorder3D(g, ClientRectangle, BorderStyle == BorderStyle.Fixed3D ? Border3DStyle.Sunken : Border3DStyle.Flat);
        }

        private void DrawExpander(Graphics g, Rectangle bounds, bool expanded)
        {
            var box = new Rectangle(bounds.X + (bounds.Width - 9) / 2, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
            using (var pen = new Pen(LineColor))
            {
                g.FillRectangle(SystemBrushes.Window, box);
                g.DrawRectangle(pen, box);
                g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                if (!expanded)
                    g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
            }
        }

        private void DrawDropMark(Graphics g, Rectangle row)
        {
            using (var pen = new Pen(DragDropMarkColor, DragDropMarkWidth))
            {
                if (m_dropPosition.Position == NodePosition.Before)
                    g.DrawLine(pen, row.Left, row.Top, row.Right, row.Top);
                else if (m_dropPosition.Position == NodePosition.After)
                    g.DrawLine(pen, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
                else
                    g.DrawRectangle(pen, row.X + 1, row.Y + 1, row.Width - 3, row.Height - 3);
            }
        }

        /// <summary>
        /// Headers in this stub draw no mark for a column's SortOrder and cannot be resized or
        /// reordered with the mouse. The library supports both.
        /// </summary>
        private void DrawHeaders(Graphics g)
        {
            g.FillRectangle(SystemBrushes.Control, 0, 0, ContentWidth, HeaderH);
            foreach (var column in ColumnLayout())
            {
                var bounds = new Rectangle(column.X, 0, column.Width, HeaderH);
                var args = new DrawColHeaderBgEventArgs(g, bounds);
                column.Column.OnDrawColHeaderBg(args);
                if (!args.Handled)
                    ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Etched);
                TextFormatFlags align = column.Column.TextAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                    : column.Column.TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
                TextRenderer.DrawText(g, column.Column.Header, Font, Rectangle.Inflate(bounds, -3, 0), ForeColor,
                    align | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateScrollBar();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        #region Mouse, keys and drag

        private TreeNodeAdv NodeAt(Point pt, out Rectangle row)
        {
            row = Rectangle.Empty;
            if (pt.Y < HeaderH)
                return null;
            int index = FirstRow + (pt.Y - HeaderH) / RowH;
            if (index >= Rows.Count || pt.X >= ContentWidth)
                return null;
            row = RowBounds(index);
            return Rows[index];
        }

        private NodeControl ControlAt(TreeNodeAdv node, Rectangle row, Point pt) => RowLayout(node, row).FirstOrDefault(c => c.Bounds.Contains(pt)).Control;

        /// <summary>
        /// Edits the node's first editable NodeTextBox in place.
        /// </summary>
        private void BeginEdit(TreeNodeAdv node)
        {
            EnsureVisible(node);
            var item = RowLayout(node, RowBounds(Rows.IndexOf(node))).FirstOrDefault(c => c.Control is NodeTextBox box && box.EditEnabled);
            (item.Control as NodeTextBox)?.BeginEdit(this, node, item.Bounds);
        }

        private void Select(TreeNodeAdv node)
        {
            SelectedNode = node;
            EnsureVisible(node);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            m_mouseDownNode = null;
            m_dragStarted = false;
            TreeNodeAdv node = NodeAt(e.Location, out Rectangle row);
            if (node != null && e.Button == MouseButtons.Left && node.HasChildren && ExpanderBounds(node, row).Contains(e.Location))
                node.IsExpanded = !node.IsExpanded;
            else if (node != null)
            {
                NodeControl control = ControlAt(node, row, e.Location);
                bool wasSelected = node == m_selected;
                SelectedNode = node;
                if (e.Button == MouseButtons.Left)
                {
                    if (control is NodeCheckBox box && box.EditEnabled)
                    {
                        box.Toggle(node);
                        Invalidate();
                    }
                    m_mouseDownNode = node;
                    m_mouseDownPoint = e.Location;
                    m_editOnUp = wasSelected && control is NodeTextBox text && text.EditEnabled;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Size drag = SystemInformation.DragSize;
            if (m_mouseDownNode != null && e.Button == MouseButtons.Left
                && (Math.Abs(e.X - m_mouseDownPoint.X) > drag.Width || Math.Abs(e.Y - m_mouseDownPoint.Y) > drag.Height))
            {
                m_mouseDownNode = null;
                m_dragStarted = true;
                ItemDrag?.Invoke(this, new ItemDragEventArgs(MouseButtons.Left, new[] { m_selected }));
            }
            TreeColumn column = e.Y < HeaderH ? ColumnLayout().FirstOrDefault(c => e.X >= c.X && e.X < c.X + c.Width).Column : null;
            if (column != m_tipColumn)
            {
                m_tipColumn = column;
                m_toolTip.SetToolTip(this, column?.TooltipText);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            TreeNodeAdv node = NodeAt(e.Location, out Rectangle row);
            if (node != null && !m_dragStarted)
            {
                NodeControl control = ControlAt(node, row, e.Location);
                if (m_editOnUp && node == m_mouseDownNode && control is NodeTextBox)
                    BeginEdit(node);
                NodeMouseClick?.Invoke(this, new TreeNodeAdvMouseEventArgs(e, node, control));
            }
            m_mouseDownNode = null;
            m_editOnUp = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            TreeNodeAdv node = NodeAt(e.Location, out Rectangle row);
            if (node != null && node.HasChildren && !(ControlAt(node, row, e.Location) is InteractiveControl))
                node.IsExpanded = !node.IsExpanded;
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (m_scroll.Visible)
                m_scroll.Value = Math.Max(0, Math.Min(m_scroll.Value - e.Delta / 40, m_scroll.Maximum - m_scroll.LargeChange + 1));
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int index = m_selected == null ? -1 : Rows.IndexOf(m_selected);
            // This stub handles only the arrow keys and F2. The library also handles keys such as
            // Home, End, PageUp and PageDown.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (index > 0)
                        Select(Rows[index - 1]);
                    break;
                case Keys.Down:
                    if (index < Rows.Count - 1)
                        Select(Rows[index + 1]);
                    break;
                case Keys.Left:
                    if (m_selected != null && m_selected.IsExpanded)
                        m_selected.IsExpanded = false;
                    else if (m_selected != null && m_selected.Parent != m_root)
                        Select(m_selected.Parent);
                    break;
                case Keys.Right:
                    m_selected?.Expand();
                    break;
                case Keys.F2:
                    if (m_selected != null)
                        BeginEdit(m_selected);
                    break;
            }
            base.OnKeyDown(e);
        }

        private void SetDropPosition(DragEventArgs e)
        {
            Point pt = PointToClient(new Point(e.X, e.Y));
            TreeNodeAdv node = NodeAt(pt, out Rectangle row);
            int y = pt.Y - row.Top;
            NodePosition position = y < row.Height / 4 ? NodePosition.Before : y >= row.Height * 3 / 4 ? NodePosition.After : NodePosition.Inside;
            m_dropPosition = new DropPosition { Node = node, Position = position };
            if (HighlightDropPosition)
                Invalidate();
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            SetDropPosition(drgevent);
            base.OnDragOver(drgevent);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            m_dropPosition = new DropPosition();
            Invalidate();
            base.OnDragLeave(e);
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            SetDropPosition(drgevent);
            base.OnDragDrop(drgevent);
            m_dropPosition = new DropPosition();
            Invalidate();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
