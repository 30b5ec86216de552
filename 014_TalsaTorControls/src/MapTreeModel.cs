/*
 * Adapts the BaseNode tree to the Aga tree view's ITreeModel interface. The view asks for children
 * and leaf status by TreePath, and the model resolves each path by walking down from a root node
 * that wraps no item. The root is the only node given a reference to the model. Node collections
 * reach it through their Parent chain and call the Raise methods, which turn a parent node and an
 * index into a path-based event. Map nodes sit directly under the root, and the helper methods
 * change the tree only through node collections, so their events follow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Aga.Controls.Tree;
using TalsaTor.Interfaces;
using System.Linq;

namespace TalsaTor.Controls
{
    internal class MapTreeModel : ITreeModel
    {
        public MapTreeModel()
        {
            // The root wraps no item; its only roles are to own the top-level map nodes and to
            // hold the reference to this model.
            this.Root = new BaseNode(this);
        }

        public MapTreeModel(IMapCollection maps, IController controller)
            :this()
        {
            foreach (IMap map in maps)
                this.Root.Nodes.Add(new MapNode(map, controller));
        }

        public BaseNode Root { get; private set; }

        public Collection<BaseNode> Nodes
        {
            get { return this.Root.Nodes; }
        }

        public TreePath GetPath(BaseNode node)
        {
            // The root maps to the empty path, which the view treats as the top level.
            if (node == this.Root) return TreePath.Empty;

            Stack<object> stack = new Stack<object>();
            // Walks up to the root, so the node must be attached under this model's root.
            while (node != this.Root)
            {
                stack.Push(node);
                node = node.Parent;
            }

            // Pushing from the node upward and reading the stack from the top gives a root-first
            // path; for example a layer under a map yields [map, layer].
            return new TreePath(stack.ToArray());
        }

        public T FindNode<T>(object o) where T : BaseNode
        {
            // Matches the wrapped item by reference in pre-order, and returns null when no node
            // matches or the match is not of type T.
            return Root.AsEnumerable().FirstOrDefault(n => n.Item == o) as T;
        }

        public BaseNode FindNode(TreePath path)
        {
            // A null or empty path means the root itself.
            if (path == null || path.IsEmpty())
                return Root;
            else
                return FindNode(Root, path, 0);
        }

        private BaseNode FindNode(BaseNode root, TreePath path, int level)
        {
            if (root == null || path == null)
                return null;

            foreach (BaseNode node in root.Nodes)
            {
                // At each level the path element is matched by reference among the current node's
                // children; for [map, layer], level 0 finds the map and level 1 finds the layer
                // and returns it.
                if (node == ((object[])path.FullPath)[level])
                {
                    if (level == ((object[])path.FullPath).Length - 1)
                        return node;
                    else
                        return FindNode(node, path, level + 1);
                }
            }
            // Null when a path element is not a child at its level.
            return null;
        }

        public IEnumerable GetChildren(TreePath treePath)
        {
            BaseNode node = FindNode(treePath);
            // An unresolved path yields no children rather than failing.
            if (node != null)
            {
                foreach (BaseNode n in node.Nodes)
                    yield return n;
            }
        }

        public bool IsLeaf(TreePath treePath)
        {
            BaseNode node = FindNode(treePath);
            // Unlike GetChildren, an unresolved path here is an error.
            if (node == null)
                throw new ArgumentException("treePath");
            return node.IsLeaf;
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        public event EventHandler<TreePathEventArgs> StructureChanged;
        public event EventHandler<TreeModelEventArgs> NodesInserted;
        public event EventHandler<TreeModelEventArgs> NodesRemoved;

        internal void RaiseNodesChanged(TreeModelEventArgs args)
        {
            if (NodesChanged != null)
                NodesChanged(this, args);
        }

        internal void RaiseStructureChanged(TreePathEventArgs args)
        {
            if (StructureChanged != null)
                StructureChanged(this, args);
        }

        internal void RaiseNodeInserted(BaseNode parent, int index, BaseNode node)
        {
            if (NodesInserted != null)
                NodesInserted(this, new TreeModelEventArgs(GetPath(parent), new int[] { index }, new object[] { node }));
        }

        internal void RaiseNodeRemoved(BaseNode parent, int index, BaseNode node)
        {
            if (NodesRemoved != null)
                NodesRemoved(this, new TreeModelEventArgs(GetPath(parent), new int[] { index }, new object[] { node }));
        }

        internal void Move(LayerNode parent, LayerNode child)
        {
            if (parent == null || child == null) return;
            child.Parent.Nodes.Remove(child);

            // The child is appended at the end of the new parent's children.
            parent.Nodes.Add(child);
        }

        internal MapNode Add(MapNode mapNode)
        {
            this.Nodes.Add(mapNode);
            return mapNode;
        }

        internal void Remove(MapNode mapNode)
        {
            this.Nodes.Remove(mapNode);
        }

        internal void Insert(int index, MapNode mapNode)
        {
            this.Nodes.Insert(index, mapNode);
        }

        /// <summary>
        /// Moving the first node up or the last node down leaves the node where it is.
        /// </summary>
        private void Move(BaseNode node, int offset)
        {
            if (node == null)
                return;
            BaseNode parent = node.Parent;
            int index = node.Index;
            if (index + offset < 0 || index + offset >= parent.Nodes.Count)
                return;
            // Removing first and then inserting at the shifted index moves the node past exactly
            // one neighbour; for example moving index 1 down removes it and reinserts it at 2,
            // after the node that was at 2.
            parent.Nodes.Remove(node);
            parent.Nodes.Insert(index + offset, node);
        }

        internal void MoveNodeDown(BaseNode node)
        {
            Move(node, 1);
        }

        internal void MoveNodeUp(BaseNode node)
        {
            Move(node, -1);
        }
    }
}
