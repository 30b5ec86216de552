/*
 * Links a DataGridView to a ContextMenuStrip so that right-clicking a column header opens a menu
 * with one checkable item per column, and checking or unchecking an item shows or hides that
 * column. The grid and the menu find each other only through their Tag properties, which
 * AddHeaderContextMenu sets before subscribing the handlers, so the handlers do nothing for
 * controls wired any other way. WpfExtensions converts WPF input values into WinForms ones and
 * back: cursors, key events, mouse buttons and points. It also turns WPF mouse events into
 * PointerEventArgs for a map view, using window-relative positions. Custom cursors are converted
 * once from their native handle and then cached by hash code in a static dictionary.
 */
using System;
using System.ComponentModel;
using TalsaTor.Controls.StyleControls;
using System.Windows.Forms;
using TalsaTor.Interfaces;
using TalsaTor.Core;
using PrideLix.Utility;
using System.Windows.Input;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;

namespace TalsaTor.Controls
{
    public static class Utility
    {
        /// <summary>
        /// Because each item is created with CheckOnClick, its Checked state has already flipped
        /// when Click is raised, so the column's visibility follows the new check mark. Senders
        /// that are not menu items, or items whose Tag holds no column, are ignored.
        /// </summary>
        private static void ColumnHeaderMenuItem_Click(object sender, EventArgs e)
        {
            var tsmi = sender as ToolStripMenuItem;
            if (tsmi == null) return;

            var column = tsmi.Tag as DataGridViewColumn;
            if (column == null) return;

            column.Visible = tsmi.Checked;
        }

        /// <summary>
        /// Overwrites any existing Tag on both controls. The grid then holds the menu and the menu
        /// holds the grid, which is how the two static handlers find their partner.
        /// </summary>
        internal static void AddHeaderContextMenu(DataGridView dataGridView, ContextMenuStrip contextMenuStrip)
        {
            dataGridView.Tag = contextMenuStrip;
            contextMenuStrip.Tag = dataGridView;

            dataGridView.ColumnHeaderMouseClick += DataGridView_ColumnHeaderMouseClick;
            contextMenuStrip.Opening += ContextMenuStrip_Opening;
        }

        private static void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            var cms = sender as ContextMenuStrip;
            if (cms == null) return;

            var dgv = cms.Tag as DataGridView;
            if (dgv == null) return;

            // The menu is rebuilt on every opening, so it lists columns added or removed since the
            // last time and shows their current visibility.
            cms.Items.Clear();

            foreach (DataGridViewColumn column in dgv.Columns)
            {
                // Hidden columns appear unchecked. The column is kept in Tag so the click handler
                // can reach it without searching by header text.
                var tsmi = new ToolStripMenuItem(column.HeaderText) { Tag = column, Checked = column.Visible, CheckOnClick = true };
                tsmi.Click += ColumnHeaderMenuItem_Click;
                cms.Items.Add(tsmi);
            }
        }

        private static void DataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dgv = sender as DataGridView;
            if (dgv == null) return;

            var cms = dgv.Tag as ContextMenuStrip;
            if (cms == null) return;

            // Only the right button opens the menu; other header clicks pass through unchanged.
            if (e.Button == MouseButtons.Right)
                cms.Show(dgv, e.Location);
        }

        /// <summary>
        /// Enables the control only when a feature is given. For a null feature it logs a warning,
        /// clears the control and drops its Tag. Any exception raised in these steps is traced and
        /// not rethrown.
        /// </summary>
        public static void Initialize(this StylesPreviewControl control, IFeature feature)
        {
            try
            {
                control.Enabled = feature != null;
                if (feature == null)
                {
                    System.Diagnostics.Trace.TraceWarning("StylesPreviewControl.Initialize: Feature is null");
                    control.Clear();
                    control.Tag = null;
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("StylesPreviewContro.Initialize: Error\r\n{0}", ex);
            }
        }
    }

    public static class WpfExtensions
    {
        /// <summary>
        /// A null cursor becomes Arrow. Stock WinForms cursors are matched by reference and mapped
        /// to the nearest WPF cursor, for example Default to Arrow, every NoMove variant to No, and
        /// each Pan direction to the matching Scroll cursor. Any other cursor is looked up in, or
        /// added to, the hash-code cache.
        /// </summary>
        public static Cursor ToWpf(this System.Windows.Forms.Cursor cursor)
        {
            if (cursor == null)
                return Cursors.Arrow;

            // check if already in dictionary
            var hashcode = cursor.GetHashCode();
            if (cursor == System.Windows.Forms.Cursors.AppStarting)
                return Cursors.AppStarting;
            if (cursor == System.Windows.Forms.Cursors.Arrow)
                return Cursors.Arrow;
            if (cursor == System.Windows.Forms.Cursors.Cross)
                return Cursors.Cross;
            if (cursor == System.Windows.Forms.Cursors.Default)
                return Cursors.Arrow;
            if (cursor == System.Windows.Forms.Cursors.Hand)
                return Cursors.Hand;
            if (cursor == System.Windows.Forms.Cursors.Help)
                return Cursors.Help;
            if (cursor == System.Windows.Forms.Cursors.IBeam)
                return Cursors.IBeam;
            if (cursor == System.Windows.Forms.Cursors.No)
                return Cursors.No;
            if (cursor == System.Windows.Forms.Cursors.NoMove2D)
                return Cursors.No;
            if (cursor == System.Windows.Forms.Cursors.NoMoveHoriz)
                return Cursors.No;
            if (cursor == System.Windows.Forms.Cursors.NoMoveVert)
                return Cursors.No;
            if (cursor == System.Windows.Forms.Cursors.PanEast)
                return Cursors.ScrollE;
            if (cursor == System.Windows.Forms.Cursors.PanNE)
                return Cursors.ScrollNE;
            if (cursor == System.Windows.Forms.Cursors.PanNorth)
                return Cursors.ScrollN;
            if (cursor == System.Windows.Forms.Cursors.PanNW)
                return Cursors.ScrollNW;
            if (cursor == System.Windows.Forms.Cursors.PanSE)
                return Cursors.ScrollSE;
            if (cursor == System.Windows.Forms.Cursors.PanSouth)
                return Cursors.ScrollS;
            if (cursor == System.Windows.Forms.Cursors.PanSW)
                return Cursors.ScrollSW;
            if (cursor == System.Windows.Forms.Cursors.PanWest)
                return Cursors.ScrollW;
            if (cursor == System.Windows.Forms.Cursors.SizeAll)
                return Cursors.SizeAll;
            if (cursor == System.Windows.Forms.Cursors.SizeNESW)
                return Cursors.SizeNESW;
            if (cursor == System.Windows.Forms.Cursors.SizeNS)
                return Cursors.SizeNS;
            if (cursor == System.Windows.Forms.Cursors.SizeNWSE)
                return Cursors.SizeNWSE;
            if (cursor == System.Windows.Forms.Cursors.SizeWE)
                return Cursors.SizeWE;
            if (cursor == System.Windows.Forms.Cursors.UpArrow)
                return Cursors.UpArrow;
            if (cursor == System.Windows.Forms.Cursors.VSplit)
                return Cursors.Wait;
            if (cursor == System.Windows.Forms.Cursors.WaitCursor)
                return Cursors.Wait;
            // Custom cursors that were converted before come back from the cache as the same WPF
            // cursor instance.
            if (m_cursors.ContainsKey(hashcode))
                return m_cursors[hashcode];


            // The SafeFileHandle is created with ownsHandle false, so releasing the wrapper never
            // destroys the WinForms cursor's native handle. If creation fails, Arrow is returned
            // and nothing is cached, so the next call tries again.
            try
            {
                // create safe file handle from HCURSOR and return cursor
                var safeFileHandle = new Microsoft.Win32.SafeHandles.SafeFileHandle(cursor.Handle, false);
                m_cursors[hashcode] = System.Windows.Interop.CursorInteropHelper.Create(safeFileHandle);
                return m_cursors[hashcode];
            }
            catch
            {
                return Cursors.Arrow;
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static System.Windows.Forms.KeyEventArgs ToKeyEventArgs(this KeyEventArgs e)
        {
            // The WPF Key is turned into a Win32 virtual-key code and cast to Keys. No modifier
            // flags are added, so the resulting args report no Shift, Control or Alt state.
            return new System.Windows.Forms.KeyEventArgs((System.Windows.Forms.Keys)System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key));
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static PointerEventArgs ToPointerEventArgs(this MouseButtonEventArgs e, IMapView view, Geographic.Coordinate coord)
        {
            // unlike WinForms the mouse position is relative to the element where the event was raised...
            // we want it to be relative to the map device, i.e. the same as windows forms would be, so call GetPosition(null)
            //
            var p = e.GetPosition(null);
            // Reports only the button that changed, with its click count and no wheel delta.
            // Coordinates are truncated to whole pixels.
            var ee = new System.Windows.Forms.MouseEventArgs(e.ChangedButton.ToMouseButton(), e.ClickCount, (int)p.X, (int)p.Y, 0);
            return new PointerEventArgs(view, ee, coord);
        }

        public static PointerEventArgs ToPointerEventArgs(this MouseEventArgs e, IMapView view, Geographic.Coordinate coord)
        {
            // Builds a flag set from every button currently held, unlike the button-event
            // overload. For example, holding left and right during a move gives Left | Right. The
            // click count is always 0.
            var button = System.Windows.Forms.MouseButtons.None;
            if (e.LeftButton == MouseButtonState.Pressed)
                button |= System.Windows.Forms.MouseButtons.Left;
            if (e.RightButton == MouseButtonState.Pressed)
                button |= System.Windows.Forms.MouseButtons.Right;
            if (e.MiddleButton == MouseButtonState.Pressed)
                button |= System.Windows.Forms.MouseButtons.Middle;
            if (e.XButton1 == MouseButtonState.Pressed)
                button |= System.Windows.Forms.MouseButtons.XButton1;
            if (e.XButton2 == MouseButtonState.Pressed)
                button |= System.Windows.Forms.MouseButtons.XButton2;

            // unlike WinForms the mouse position is relative to the element where the event was raised...
            // we want it to be relative to the map device, i.e. the same as windows forms would be, so call GetPosition(null)
            //
            var p = e.GetPosition(null);
            var d = 0;
            // Only wheel events carry a delta; every other mouse event reports 0.
            if (e is MouseWheelEventArgs)
                d = (e as MouseWheelEventArgs).Delta;
            var ee = new System.Windows.Forms.MouseEventArgs(button, 0, (int)p.X, (int)p.Y, d);
            return new PointerEventArgs(view, ee, coord);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static MouseButton ToMouseButton(this System.Windows.Forms.MouseButtons button)
        {
            // Only single-button values map. None, or a combination such as Left | Right from the
            // mouse-move conversion, falls through the switch and throws
            // InvalidOperationException.
            switch (button)
            {
                case System.Windows.Forms.MouseButtons.Left:
                    return MouseButton.Left;
                case System.Windows.Forms.MouseButtons.Right:
                    return MouseButton.Right;
                case System.Windows.Forms.MouseButtons.Middle:
                    return MouseButton.Middle;
                case System.Windows.Forms.MouseButtons.XButton1:
                    return MouseButton.XButton1;
                case System.Windows.Forms.MouseButtons.XButton2:
                    return MouseButton.XButton2;
            }
            throw new InvalidOperationException();
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static System.Windows.Forms.MouseButtons ToMouseButton(this MouseButton button)
        {
            // Maps each of the five WPF buttons to the WinForms flag of the same name; any other
            // value throws InvalidOperationException.
            switch (button)
            {
                case MouseButton.Left:
                    return System.Windows.Forms.MouseButtons.Left;
                case MouseButton.Right:
                    return System.Windows.Forms.MouseButtons.Right;
                case MouseButton.Middle:
                    return System.Windows.Forms.MouseButtons.Middle;
                case MouseButton.XButton1:
                    return System.Windows.Forms.MouseButtons.XButton1;
                case MouseButton.XButton2:
                    return System.Windows.Forms.MouseButtons.XButton2;
            }
            throw new InvalidOperationException();
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static Data.GeometryModel.Point ToPointGeo(this System.Windows.Point point)
        {
            // X and Y are copied unchanged as doubles, with an empty string as the third argument.
            return new Data.GeometryModel.Point(point.X, point.Y , "");
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static System.Drawing.Point ToPoint(this System.Windows.Point point)
        {
            // The int casts truncate toward zero, so (3.7, -3.7) becomes (3, -3).
            return new System.Drawing.Point((int)point.X, (int)point.Y);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static System.Drawing.PointF ToPointF(this System.Windows.Point point)
        {
            // Narrowing to float can drop precision for very large or very finely fractional
            // coordinates.
            return new System.Drawing.PointF((float)point.X, (float)point.Y);
        }

        /// <summary>
        /// Cache for converted custom cursors, keyed by the WinForms cursor's GetHashCode. It is
        /// filled only by ToWpf, and its entries are never removed for the life of the process.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, System.Windows.Input.Cursor> m_cursors = new System.Collections.Generic.Dictionary<int, System.Windows.Input.Cursor>();

        public static void SetScale(this IMapView view, TalsaTor.Geographic.Scale scale)
        {
            // Returns early when the scale is unchanged, so no cross-thread invoke or redraw
            // request is made.
            if (view.MapScale == scale)
                return;

            // Scale has to be set on the control... see Extensions.cs
            view.InvokeIfRequired(x => x.SetScale((double)scale, view.Dpi.X), true);
        }
    }
}
