using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geographic.SpatialIndex
{
    /// <summary>
    /// Quadrant tree over a fixed area. Each node keeps only the items that fit wholly inside no
    /// single child. Children are created on the first insert, and only when the node's area is
    /// above the threshold.
    /// </summary>
    [DebuggerDisplay("Count: {Count}")]
    public class QuadTreeNode<T> where T : IHasExtents
    {
        /// <summary>
        /// Area, in the units of the extents, at or below which a node is never split.
        /// </summary>
        private const float DEFAULT_THRESHOLD = 1000;
        private readonly Extents m_extents;
        private readonly List<T> m_contents = new List<T>();
        private readonly float m_quadSizeThreshold = DEFAULT_THRESHOLD;
        private QuadTreeNode<T>[] m_nodes;

        public QuadTreeNode(Extents extents, float threshold = DEFAULT_THRESHOLD)
        {
            m_extents = extents;
            m_quadSizeThreshold = threshold;
        }

        private QuadTreeNode(double left, double top, double right, double bottom, string srs = "", float threshold = DEFAULT_THRESHOLD)
        : this(Extents.FromLTRB(left, top, right, bottom, srs), threshold)
        {
            ;
        }

        /// <summary>
        /// A node that has children counts as non-empty even if neither it nor any descendant holds
        /// an item.
        /// </summary>
        public bool IsEmpty => m_extents.IsEmpty || (m_nodes == null || m_nodes.Length == 0) && Contents.Count == 0;

        public Extents Extents => m_extents;

        public int Count
        {
            get
            {
                int count = 0;
                if (m_nodes != null)
                {
                    for (int i = 0; i < 4; i++)
                        count += m_nodes[i].Count;
                }

                count += Contents.Count;

                return count;
            }
        }

        /// <summary>
        /// Counts descendants only, not this node itself, so a leaf gives 0.
        /// </summary>
        public int NodeCount
        {
            get
            {
                int count = 0;
                if (m_nodes != null)
                {
                    count += 4;
                    for (int i = 0; i < 4; i++)
                        count += m_nodes[i].NodeCount;
                }

                return count;
            }
        }

        public List<T> SubTreeContents
        {
            get
            {
                var l = new List<T>();
                if (m_nodes != null)
                {
                    for (int i = 0; i < 4; i++)
                        l.AddRange(m_nodes[i].SubTreeContents);
                }

                l.AddRange(Contents);
                return l;
            }
        }

        /// <summary>
        /// Allows 64 per node, this one included. After one split: 4 * 64 + 64 = 320.
        /// </summary>
        public int Size => NodeCount * 64 + 64;

        public List<T> Contents => m_contents;

        public QuadTreeNode<T>[] Children => m_nodes;

        // Insert an item into this quad tree node hierarchy.
        public void Insert(T item)
        {
            try
            {
                // Items outside this node's extents are not stored anywhere; at most a warning is
                // traced.
                if (!m_extents.IntersectsWith(item.Extents))
                {
                    // Empty extents are ignored silently; NaN extents are always reported
                    if (!item.Extents.IsNullOrEmpty() || item.Extents.IsNan)
                    {
                        Trace.TraceWarning("QuadTreeNode.Insert: feature is out of the bounds of this quadtree node");
                    }

                    return;
                }

                // If subnodes have not been created, then create subnodes.
                if (m_nodes == null)
                    CreateSubNodes();

                // If this node can't be divided any further, store the data here.
                if (m_nodes == null)
                {
                    // Reached only when the area is at or below the threshold, because
                    // CreateSubNodes then leaves m_nodes null.
                    Contents.Add(item);
                    return;
                }

                // If there is space in this quad, but it fits in none of the sub-quads, then store the data here.
                for (int i = 0; i < 4; i++)
                {
                    // A child takes the item only if it wholly contains it. An item crossing a
                    // split line stays in this node.
                    if (m_nodes[i].Extents.Contains(item.Extents))
                    {
                        m_nodes[i].Insert(item);
                        return;
                    }
                }

                // An item already held at this level is not added a second time.
                if (!Contents.Contains(item))
                    Contents.Add(item);
            }
            catch (Exception err)
            {
                // Errors are traced and swallowed, so the caller is not told when an item was not
                // stored.
                Trace.TraceError("QuadTreeNode.Insert: error inserting item into QuadTree\r\n{0}", err);
            }
        }

        public void Clear()
        {
            // Afterwards the node is a leaf again, and the next Insert may create new children.
            m_contents?.Clear();

            if (m_nodes != null)
            {
                m_nodes[0] = null;
                m_nodes[1] = null;
                m_nodes[2] = null;
                m_nodes[3] = null;
            }

            m_nodes = null;
        }

        // Traverses this subtree, adding contents that intersect the query extents into the results collection.
        internal List<T> Query(Extents queryExtents, Predicate<QuadTreeNode<T>> test)
        {
            // Items of this node come first, then items from the children.
            var w = new List<T>();

            // Add any features in this node to our contents.
            AddContents(queryExtents, w);

            if (m_nodes == null)
                return w;

            // Iterate all hierarchical child nodes of this node to see if our query extents intersect
            // the extents of each child.
            for (int i = 0; i < 4; i++)
            {
                var node = m_nodes[i];
                if (node == null || node.IsEmpty)
                    continue;

                // A test that returns false prunes that child and its whole subtree. A null test
                // visits every child.
                if (test?.Invoke(node) == false)
                    continue;

                if (node.Extents.Contains(queryExtents))
                {
                    // If the node's extents contains all of the query's extents
                    // then we can generally stop traversing
                    w.AddRange(node.Query(queryExtents, test));
                    // Once one child holds the whole query, the remaining children are not
                    // visited.
                    break;
                }
                // Check if our query extents contains all of the node's extents
                else if (queryExtents.Contains(node.Extents))
                {
                    // We can stop traversal at this point because this node's extents are contained by the
                    // query, which implies that all descendants are contained by the query.
                    w.AddRange(node.GetSubTreeContents(queryExtents, test));
                }
                // Check if both query extents and the node extents intersect
                else if (node.Extents.IntersectsWith(queryExtents))
                    w.AddRange(node.Query(queryExtents, test));
            }

            // Return the results of our query
            return w;
        }

        // Traverses this subtree, adding contents that contain the point into the results collection.
        internal List<T> Query(IPointD point, Predicate<QuadTreeNode<T>> test)
        {
            var w = new List<T>();

            // Add any features in this node to our contents.
            AddContents(point, w);

            if (m_nodes == null)
                return w;

            // Iterate all hierarchical child nodes of this node to see if the point lies
            // within the extents of each child.
            for (int i = 0; i < 4; i++)
            {
                var node = m_nodes[i];
                if (node == null || node.IsEmpty)
                    continue;

                if (test?.Invoke(node) == false)
                    continue;

                // Every child that contains the point is searched, not only the first one.
                if (node.Extents.Contains(point.X, point.Y))
                    w.AddRange(node.Query(point, test));
            }

            // Return the results of our query
            return w;
        }

        // Walks the children of a given quad, to get contents from this quad as well as children (hierarchical).
        internal void DepthFirstTraverse(Action<QuadTreeNode<T>> action)
        {
            // The action runs only on nodes that have children, and only after their children.
            // Leaves are never passed to it.
            if (m_nodes == null)
                return;

            for (int i = 0; i < 4; i++)
                m_nodes[i].DepthFirstTraverse(action);

            action(this);
        }

        // Walks the children of a given quad, to get contents from this quad as well as children (hierarchical).
        internal void BreadthFirstTraverse(Action<QuadTreeNode<T>> action)
        {
            // Pre-order: this node is visited before its children, and leaves are visited too.
            action(this);

            if (m_nodes == null)
                return;

            for (int i = 0; i < 4; i++)
                m_nodes[i].BreadthFirstTraverse(action);
        }

        /// <summary>
        /// Pre-order search that stops at the first node for which the test is true.
        /// </summary>
        internal bool BreadthFirstSearch(Predicate<QuadTreeNode<T>> test)
        {
            if (test(this))
                return true;

            if (m_nodes == null)
                return false;

            for (int i = 0; i < 4; i++)
            {
                if (m_nodes[i].BreadthFirstSearch(test))
                    return true;
            }

            return false;
        }

        internal bool Remove(T item)
        {
            // Search this node AND its descendants for the feature node containing the
            // item, then remove the item.
            return BreadthFirstSearch(x => x.Contents.Contains(item) && x.Contents.Remove(item));
        }

        private void AddContents(Extents queryExtents, List<T> results)
        {
            results.AddRange(from T item in Contents where queryExtents.IntersectsWith(item.Extents) select item);
        }

        private void AddContents(IPointD point, List<T> results)
        {
            results.AddRange(from T item in Contents where item.Extents.Contains(point.X, point.Y) select item);
        }

        private List<T> GetSubTreeContents(Extents queryExtents, Predicate<QuadTreeNode<T>> nodeTest)
        {
            var w = new List<T>();
            // The node test and the intersection filter still apply, even though the whole node
            // lies inside the query.
            if (nodeTest?.Invoke(this) == false)
                return w;

            if (m_nodes != null)
            {
                for (int i = 0; i < 4; i++)
                    w.AddRange(m_nodes[i].GetSubTreeContents(queryExtents, nodeTest));
            }

            AddContents(queryExtents, w);
            return w;
        }

        private void CreateSubNodes()
        {
            // Area is compared as a float. At or below the threshold the node stays a leaf.
            if ((float)m_extents.Area <= m_quadSizeThreshold)
                return;

            double width = m_extents.Width / 2.0;
            double height = m_extents.Height / 2.0;

            // Example with Left 0, Right 100, Bottom 0, Top 100: the children are (0,100)-(50,50),
            // (50,100)-(100,50), (50,50)-(100,0) and (0,50)-(50,0).
            m_nodes = new[]
            {
                new QuadTreeNode<T>(m_extents.Left, m_extents.Top, m_extents.Left + width, m_extents.Bottom + height,
                    m_extents.SRS, m_quadSizeThreshold),
                new QuadTreeNode<T>(m_extents.Left + width, m_extents.Top, m_extents.Right, m_extents.Bottom + height,
                    m_extents.SRS, m_quadSizeThreshold),
                new QuadTreeNode<T>(m_extents.Left + width, m_extents.Bottom + height, m_extents.Right, m_extents.Bottom,
                    m_extents.SRS, m_quadSizeThreshold),
                new QuadTreeNode<T>(m_extents.Left, m_extents.Bottom + height, m_extents.Left + width, m_extents.Bottom,
                    m_extents.SRS, m_quadSizeThreshold)
            };
        }
    }
}
