/*
 * Spatial index that forwards every call to one root QuadTreeNode, built from the given extents
 * and threshold; Count, NodeCount, Size and Extents are read straight from that root, and the
 * public Query overloads pass a null node predicate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geographic.SpatialIndex
{
	[DebuggerDisplay("Count = {Count}")]
	public class QuadTree<T> : ISpatialIndex<T> where T : IHasExtents
	{
		private readonly QuadTreeNode<T> m_root;

		public QuadTree(Extents extents, float threshold = 100)
		{
			m_root = new QuadTreeNode<T>(extents.Clone(), threshold);
		}

		public Extents Extents
		{
			get { return (m_root.Extents); }
		}

		public int Count
		{
			get { return (m_root.Count); }
		}

		public int NodeCount
		{
			get { return (m_root.NodeCount); }
		}

		public int Size
		{
			get { return (m_root.Size); }
		}

		public void Insert(T item)
		{
			m_root.Insert(item);
		}

		public ISpatialIndex<T> InsertRange(IEnumerable<T> range)
		{
			if (range != null)
			{
				foreach (var item in range)
					m_root.Insert(item);
			}
			return this;
		}

		public bool Remove(T item)
		{
			return (m_root.Remove(item));
		}

		/// <summary>
		/// Reindexes an item whose extents changed by removing it and then inserting it again; the
		/// result of Remove is ignored, so an item not yet in the tree is simply inserted.
		/// </summary>
		public void Change(T item)
		{
			Remove(item);
			Insert(item);
		}

		/// <summary>
		/// Calls Clear on the nodes reached by a depth-first traversal, then on the root.
		/// </summary>
		public void Clear()
		{
			m_root.DepthFirstTraverse(x => x.Clear());
			m_root.Clear();
		}

		public List<T> Query(Extents area)
		{
			return (m_root.Query(area, null));
		}

		public List<T> Query(T item)
		{
			return (m_root.Query(item.Extents, null));
		}

		public List<T> Query(IPointD point)
		{
			return (m_root.Query(point, null));
		}

		internal List<T> Query(Extents area, Predicate<QuadTreeNode<T>> predicate = null)
		{
			return (m_root.Query(area, predicate));
		}

		internal List<T> Query(PointDType point, Predicate<QuadTreeNode<T>> nodeTest)
		{
			return (m_root.Query(point, nodeTest));
		}
	}
}
