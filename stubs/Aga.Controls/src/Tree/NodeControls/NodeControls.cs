// Small stand-in for the Aga.Controls TreeViewAdv library (not served here): only the members the callers use.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
    /// <summary>
    /// Paints one value of a node in its row; the value is the Tag's property named DataPropertyName.
    /// </summary>
    public abstract class NodeControl
    {
        public string DataPropertyName { get; set; }

        public int LeftMargin { get; set; }

        /// <summary>
        /// The column the control shows in when the tree uses columns; with none it is not shown there.
        /// </summary>
        public TreeColumn ParentColumn { get; set; }

        protected object GetValue(TreeNodeAdv node) => node.Tag?.GetType().GetProperty(DataPropertyName)?.GetValue(node.Tag);

        protected void SetValue(TreeNodeAdv node, object value) => node.Tag.GetType().GetProperty(DataPropertyName).SetValue(node.Tag, value);

        internal abstract int MeasureWidth(TreeNodeAdv node, Font font);

        internal abstract void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree);
    }

    /// <summary>
    /// A node control the user may change.
    /// </summary>
    public abstract class InteractiveControl : NodeControl
    {
        public bool EditEnabled { get; set; }
    }

    /// <summary>
    /// Draws an Image value.
    /// </summary>
    public class NodeIcon : NodeControl
    {
        public ImageScaleMode ScaleMode { get; set; }

        internal override int MeasureWidth(TreeNodeAdv node, Font font) => (GetValue(node) as Image)?.Width ?? 16;

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree)
        {
            if (!(GetValue(node) is Image image))
                return;
            GraphicsState state = g.Save();
            g.SetClip(bounds, CombineMode.Intersect);
            g.DrawImage(image, bounds.X, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
            g.Restore(state);
        }
    }

    /// <summary>
    /// Draws a value as text; with EditEnabled a text box edits it in place.
    /// </summary>
    public class NodeTextBox : InteractiveControl
    {
        public bool IncrementalSearchEnabled { get; set; }

        public StringTrimming Trimming { get; set; }

        private string GetText(TreeNodeAdv node) => GetValue(node)?.ToString() ?? "";

        internal override int MeasureWidth(TreeNodeAdv node, Font font) => TextRenderer.MeasureText(GetText(node), font).Width + 2;

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree)
        {
            using (var format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = Trimming, LineAlignment = StringAlignment.Center })
            using (var brush = new SolidBrush(tree.ForeColor))
                g.DrawString(GetText(node), tree.Font, brush, bounds, format);
        }

        /// <summary>
        /// Shows a text box over the value; Enter or leaving it writes the text back, Escape cancels.
        /// </summary>
        internal void BeginEdit(TreeViewAdv tree, TreeNodeAdv node, Rectangle bounds)
        {
            var editor = new TextBox { Text = GetText(node), Font = tree.Font, BorderStyle = BorderStyle.FixedSingle };
            editor.Bounds = new Rectangle(bounds.X, bounds.Y + (bounds.Height - editor.Height) / 2, Math.Max(bounds.Width, 100), editor.Height);
            bool done = false;
            void Finish(bool commit)
            {
                if (done)
                    return;
                done = true;
                if (commit && editor.Text != GetText(node))
                    SetValue(node, editor.Text);
                tree.BeginInvoke((Action)(() =>
                {
                    tree.Controls.Remove(editor);
                    editor.Dispose();
                    tree.Focus();
                    tree.Invalidate();
                }));
            }
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    Finish(e.KeyCode == Keys.Enter);
                }
            };
            editor.LostFocus += (s, e) => Finish(true);
            tree.Controls.Add(editor);
            editor.Focus();
            editor.SelectAll();
        }
    }

    /// <summary>
    /// Draws a CheckState or bool value as a check box; with EditEnabled a click toggles it.
    /// </summary>
    public class NodeCheckBox : InteractiveControl
    {
        private const int BoxSize = 13;

        private CheckState GetState(TreeNodeAdv node)
        {
            object value = GetValue(node);
            if (value is bool b)
                return b ? CheckState.Checked : CheckState.Unchecked;
            return value is CheckState state ? state : CheckState.Unchecked;
        }

        internal override int MeasureWidth(TreeNodeAdv node, Font font) => BoxSize;

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree)
        {
            var box = new Rectangle(bounds.X, bounds.Y + (bounds.Height - BoxSize) / 2, BoxSize, BoxSize);
            CheckState state = GetState(node);
            if (state == CheckState.Indeterminate)
                ControlPaint.DrawMixedCheckBox(g, box, ButtonState.Checked | ButtonState.Flat);
            else
                ControlPaint.DrawCheckBox(g, box, (state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
        }

        /// <summary>
        /// Unchecked becomes checked; checked and indeterminate become unchecked.
        /// </summary>
        internal void Toggle(TreeNodeAdv node)
        {
            CheckState state = GetState(node) == CheckState.Unchecked ? CheckState.Checked : CheckState.Unchecked;
            SetValue(node, GetValue(node) is bool ? (object)(state == CheckState.Checked) : state);
        }
    }
}
