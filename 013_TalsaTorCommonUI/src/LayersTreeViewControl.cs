using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TalsaTor.Interfaces;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// Tree of a container's layers with a check box on each; nested containers show their
    /// layers beneath them.
    /// </summary>
    public class LayersTreeViewControl : UserControl
    {
        private readonly TreeView myTreeView;
        private ILayerContainer m_layer;

        public LayersTreeViewControl()
        {
            myTreeView = new TreeView { CheckBoxes = true, Dock = DockStyle.Fill, Name = "myTreeView" };
            Controls.Add(myTreeView);
        }

        /// <summary>
        /// The container shown. Every layer starts checked.
        /// </summary>
        public ILayerContainer Layer
        {
            get => m_layer;
            set
            {
                m_layer = value;
                myTreeView.Nodes.Clear();
                if (value != null)
                    AddNodes(myTreeView.Nodes, value);
                myTreeView.ExpandAll();
            }
        }

        /// <summary>
        /// The checked layers at any depth, in tree order.
        /// </summary>
        public List<ILayer> SelectedLayers => Checked(myTreeView.Nodes).ToList();

        private static void AddNodes(TreeNodeCollection nodes, ILayerContainer container)
        {
            foreach (var layer in container.Layers)
            {
                var node = nodes.Add(layer.Name);
                node.Tag = layer;
                node.Checked = true;
                if (layer is ILayerContainer child)
                    AddNodes(node.Nodes, child);
            }
        }

        private static IEnumerable<ILayer> Checked(TreeNodeCollection nodes)
            => nodes.Cast<TreeNode>().SelectMany(x => (x.Checked ? new[] { (ILayer)x.Tag } : new ILayer[0]).Concat(Checked(x.Nodes)));
    }
}
