// Small stand-in for the Aga.Controls TreeViewAdv library (not served here): only the members the callers use.
using System.Collections.Generic;

namespace Aga.Controls.Tree
{
    /// <summary>
    /// One row of a TreeViewAdv, wrapping a model object; its children are read from the model when first expanded.
    /// </summary>
    public class TreeNodeAdv
    {
        private readonly TreeViewAdv m_tree;
        private bool m_expanded;

        internal TreeNodeAdv(TreeViewAdv tree, object tag)
        {
            m_tree = tree;
            Tag = tag;
        }

        /// <summary>
        /// The model object.
        /// </summary>
        public object Tag { get; }

        public TreeNodeAdv Parent { get; internal set; }

        internal List<TreeNodeAdv> Nodes { get; } = new List<TreeNodeAdv>();

        internal bool IsLeaf { get; set; }

        internal bool IsLoaded { get; set; }

        /// <summary>
        /// -1 for the root, 0 for the first level below it.
        /// </summary>
        internal int Level => Parent == null ? -1 : Parent.Level + 1;

        internal bool HasChildren => !IsLeaf && (!IsLoaded || Nodes.Count > 0);

        public bool IsExpanded
        {
            get { return m_expanded; }
            set
            {
                if (value && !IsLoaded && !IsLeaf)
                    m_tree.ReadChildren(this);
                m_expanded = value;
                m_tree.Changed();
            }
        }

        public void Expand() => IsExpanded = true;
    }
}
