/*
 * Builds the node tree that MapTreeModel exposes to the Aga tree view, with each node wrapping an
 * item and keeping its children in a collection that maintains their Parent links. Every insertion
 * into or removal from that collection walks up the Parent chain to the first node holding a model
 * and raises the matching model event. Nodes not yet attached under the model's root raise
 * nothing. Insert(ILayer) finds the node for a layer's container by ID, then adds or moves the
 * layer node at a position that skips layers hidden from the GUI. Subclasses override the display
 * properties and rebuild their children in Update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Base of the map, layer and feature nodes; also used bare as the model's root, which is the
    /// only node constructed with a model.
    /// </summary>
    internal class BaseNode
    {
        #region Constructors

        public BaseNode()
        {
            // The collection needs its owner so that adding a node sets that node's Parent to this
            // one and events can name this node as the parent.
            this.m_nodes = new NodeCollection(this);
        }

        public BaseNode(MapTreeModel model)
            : this()
        {
            this.Model = model;
        }

        public BaseNode(IIDBase item, IController controller)
            :this()
        {
            this.Item = item;
            this.Controller = controller;
        }

        #endregion

        #region Properties

        protected IController Controller { get; private set; }

        internal MapTreeModel Model { get; private set; }

        private readonly NodeCollection m_nodes;

        public Collection<BaseNode> Nodes
        {
            get { return this.m_nodes; }
        }

        public BaseNode Parent { get; internal set; }

        public int Index
        {
            // Returns -1 when detached; otherwise it does a linear search of the parent's
            // children, so the cost grows with the number of siblings.
            get { return this.Parent == null ? -1 : this.Parent.Nodes.IndexOf(this); }
        }

        public BaseNode PreviousNode
        {
            get
            {
                // Returns null for a detached node and, through the index check below, for the
                // first child.
                if (this.Parent == null) return null;
                int index = this.Index;
                return index > 0 ? this.Parent.Nodes[index - 1] : null;
            }
        }

        public BaseNode NextNode
        {
            get
            {
                if (this.Parent == null) return null;
                int index = this.Index;
                // Null for the last child; for example index 2 of 3 siblings fails 2 < 2.
                return (index >= 0 && index < this.Parent.Nodes.Count - 1) ? this.Parent.Nodes[index + 1] : null;
            }
        }

        #endregion 

        #region CLR properties

        public IIDBase Item { get; private set; }

        public virtual bool IsLeaf
        {
            get { return false; }
        }

        public virtual string Name { get; set; }

        /// <summary>
        /// Locks or unlocks the item
        /// </summary>
        public virtual CheckState ReadOnly{ get; set; }

        /// <summary>
        /// Hides or Shows the item
        /// </summary>
        public virtual CheckState Visible { get; set; }

        public virtual Image Icon { get; set; }

        /// <summary>
        /// Every node shows the same drop-down arrow image, whatever its type.
        /// </summary>
        public virtual Image MenuIcon { get { return Properties.Resources.bullet_arrow_down; } }

        #endregion

        #region Small helper methods

        /// <summary>
        /// Empty here; subclasses clear and rebuild their children from the wrapped item.
        /// </summary>
        public virtual void Update()
        {
        }

        internal void Changed()
        {
            this.NotifyModel();
        }

        internal MapTreeModel FindModel()
        {
            // The first node up the Parent chain that holds a model decides the result; only a
            // root created by MapTreeModel has one, so a subtree not yet attached to it yields
            // null.
            for (BaseNode p = this; p != null; p = p.Parent)
            {
                if (p.Model != null)
                    return p.Model;
            }
            return null;
        }

        protected void NotifyModel()
        {
            // A node with no parent has no index to report, so the root and detached nodes raise
            // nothing.
            if (this.Parent == null) return;

            MapTreeModel model = FindModel();
            // For children of the root, GetPath returns the empty path rather than null, so they
            // still raise NodesChanged.
            TreePath parentPath = model?.GetPath(this.Parent);

            if (parentPath != null)
                model.RaiseNodesChanged(new TreeModelEventArgs(parentPath, new int[] { this.Index }, new object[] { this }));
        }

        #endregion 

        #region Utility methods

        public IEnumerable<BaseNode> AsEnumerable()
        {
            // Pre-order depth-first: the node itself, then each child's whole subtree before the
            // next child.
            yield return this;
            foreach (BaseNode node in this.Nodes)
                foreach (BaseNode n in node.AsEnumerable())
                    yield return n;
        }

        public bool Insert(ILayer layer)
        {
            ILayerContainer parent = layer.Parent;
            // FindNode compares against this node's own Item first, so the container may be this
            // node or any node below it.
            BaseNode node = this.FindNode(parent.ID);
            // A layer whose container has no node here is ignored, and true is still returned.
            if (node == null)
                return true;

            //this will count the hidden layers ahead of this one
            //and adjust the index so that hidden layers are skipped over
            //for the treeview structure
            int index = parent.IndexOf(layer);
            // Only hidden siblings ahead of the layer are counted; for example, with a layer at
            // index 3 and two hidden siblings before it, it goes to tree index 1.
            int skip = parent.Layers.Take(index).Where(x => x.ShowInGUI == false).Count();
            index -= skip;
            
            node.Insert(index, layer);
            return true;
        }

        private void Insert(int index, ILayer layer)
        {
            // The search also reaches below the direct children, so an existing node for the layer
            // is found even if it sits deeper.
            BaseNode child = FindNode(this.Nodes, layer.ID);
            // A new LayerNode builds its own child layers and features in its constructor, before
            // it is attached.
            if (child == null)
                this.Nodes.Insert(index, new LayerNode(layer, this.Controller));
            else
                this.Move(index, child);
        }

        private void Move(int v, BaseNode bnode)
        {
            // Remove does nothing when the node is not a direct child; the following Insert then
            // detaches it from its other parent through InsertItem.
            this.Nodes.Remove(bnode);
            this.Nodes.Insert(v, bnode);
        }

        private BaseNode FindNode(Guid id)
        {
            return this.Item.ID == id ? this : this.FindNode(this.Nodes, id);
        }

        private BaseNode FindNode(Collection<BaseNode> nodes, Guid id)
        {
            // Direct members of the given collection are checked before any descendants, so a
            // match nearer the top wins.
            foreach( BaseNode node in nodes )
                if( node.Item.ID == id )
                    return node;

            // Each child then repeats the search on its own children, checking a whole level of a
            // branch before going deeper into it.
            foreach (BaseNode node in this.Nodes)
            {
                BaseNode result = node.FindNode(node.Nodes, id);
                if (result != null)
                    return result;
            }

            return null;
        }

        protected static void AddFeatures(BaseNode node, IFeatureContainer item, IController controller)
        {
            // Null means the item holds no features; this also ends the recursion for a feature
            // that is not a container.
            if (item == null) return;

            item.ForEach(feature =>
            {
                FeatureNode child = new FeatureNode(feature, controller);
                node.Nodes.Add(child);
                // The recursion adds nested features under their parent feature node, to any
                // depth.
                AddFeatures(child, feature as IFeatureContainer, controller);
            });
        }

        #endregion 

        #region node collection class

        /// <summary>
        /// Keeps each child's Parent pointing at the owning node and forwards every insertion and
        /// removal to the model, if one is reachable.
        /// </summary>
        private class NodeCollection : Collection<BaseNode>
        {
            private readonly BaseNode m_owner;

            public NodeCollection(BaseNode owner)
            {
                if (owner == null)
                    throw new ArgumentNullException("owner");
                this.m_owner = owner;
            }

            protected override void ClearItems()
            {
                // Removing one item at a time routes each removal through RemoveItem, so every
                // child gets its Parent cleared and its own NodesRemoved event. Taking from the
                // end means no later items shift, so each reported index is still valid.
                while (this.Count != 0)
                    this.RemoveAt(this.Count - 1);
            }

            protected override void InsertItem(int index, BaseNode item)
            {
                if (item == null)
                    throw new ArgumentNullException("item");
                // A node already in this collection is left where it is; inserting it again is a
                // no-op, not a move.
                if (this.Contains(item))
                    return;
                // Detaching from the old parent first raises a removal there, so a node never sits
                // in two collections at once.
                if (item.Parent != null)
                    item.Parent.Nodes.Remove(item);
                item.Parent = this.m_owner;
                base.InsertItem(index, item);
                this.RaiseNodeInserted(index, item);
            }

            protected override void RemoveItem(int index)
            {
                BaseNode item = this[index];
                if (item == null)
                    return;
                // Parent is cleared before the event, so handlers see the node already detached.
                item.Parent = null;
                base.RemoveItem(index);
                this.RaiseNodeRemoved(index, item);
            }

            protected override void SetItem(int index, BaseNode item)
            {
                if (item == null)
                    throw new ArgumentNullException("item");
                // A replacement is done as a removal and then an insertion, so the model receives
                // both events rather than a change event.
                this.RemoveAt(index);
                this.InsertItem(index, item);
            }

            private void RaiseNodeRemoved(int index, BaseNode item)
            {
                // Does nothing when no model is reachable, for example while a new node builds its
                // children before being attached.
                this.m_owner?.FindModel()?.RaiseNodeRemoved(this.m_owner, index, item);
            }

            private void RaiseNodeInserted(int index, BaseNode item)
            {
                this.m_owner?.FindModel()?.RaiseNodeInserted(this.m_owner, index, item);
            }
        }

        #endregion
    }        
}
