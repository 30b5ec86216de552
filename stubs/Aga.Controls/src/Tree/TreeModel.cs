// Small stand-in for the Aga.Controls TreeViewAdv library (not served here): only the members the callers use.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
    /// <summary>
    /// The data behind a TreeViewAdv: children and leaf state by path, and events when they change.
    /// </summary>
    public interface ITreeModel
    {
        IEnumerable GetChildren(TreePath treePath);
        bool IsLeaf(TreePath treePath);

        event EventHandler<TreeModelEventArgs> NodesChanged;
        event EventHandler<TreeModelEventArgs> NodesInserted;
        event EventHandler<TreeModelEventArgs> NodesRemoved;
        event EventHandler<TreePathEventArgs> StructureChanged;
    }

    /// <summary>
    /// The model objects from the first level below the root down to a node; empty for the root.
    /// </summary>
    public class TreePath
    {
        public static readonly TreePath Empty = new TreePath(new object[0]);

        public TreePath(object[] path)
        {
            FullPath = path;
        }

        public object[] FullPath { get; }

        public bool IsEmpty() => FullPath.Length == 0;
    }

    public class TreePathEventArgs : EventArgs
    {
        public TreePathEventArgs(TreePath path)
        {
            Path = path;
        }

        public TreePath Path { get; }
    }

    /// <summary>
    /// Children of the node at Path that changed, with their indices among its children.
    /// </summary>
    public class TreeModelEventArgs : TreePathEventArgs
    {
        public TreeModelEventArgs(TreePath parent, int[] indices, object[] children)
            : base(parent)
        {
            Indices = indices;
            Children = children;
        }

        public int[] Indices { get; }

        public object[] Children { get; }
    }

    public enum NodePosition
    {
        Inside,
        Before,
        After
    }

    /// <summary>
    /// The node under the mouse while dragging, and where on it a drop would go.
    /// </summary>
    public struct DropPosition
    {
        public TreeNodeAdv Node { get; set; }

        public NodePosition Position { get; set; }
    }

    /// <summary>
    /// How a NodeIcon fits its image in the row: Clip draws it at its own size, cut to the row.
    /// </summary>
    public enum ImageScaleMode
    {
        Clip
    }

    public class TreeNodeAdvMouseEventArgs : MouseEventArgs
    {
        public TreeNodeAdvMouseEventArgs(MouseEventArgs e, TreeNodeAdv node, NodeControl control)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Node = node;
            Control = control;
        }

        public TreeNodeAdv Node { get; }

        /// <summary>
        /// The node control under the mouse, or null.
        /// </summary>
        public NodeControl Control { get; }
    }

    /// <summary>
    /// Lets a column paint its own header background; Handled skips the default one.
    /// </summary>
    public class DrawColHeaderBgEventArgs : EventArgs
    {
        public DrawColHeaderBgEventArgs(Graphics graphics, Rectangle bounds)
        {
            Graphics = graphics;
            Bounds = bounds;
        }

        public Graphics Graphics { get; }

        public Rectangle Bounds { get; }

        public bool Handled { get; set; }
    }
}
