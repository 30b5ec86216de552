/*
 * A list of PathType entries looked up by Name and, through ContainsPath, by exact Path string.
 * AddOrUpdate copies the new Path onto the first entry with that name, or adds the entry when no
 * name matches. The internal PreSerialize, PostSerialize and PostDeserialize calls forward to each
 * entry, so whoever serializes the list calls them around that step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Interfaces;

namespace TalsaTor.Data
{
	[Serializable]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	public class PathTypeCollection : List<PathType>, IPathCollection
	{
		public PathTypeCollection()
		{
			
		}

		public PathTypeCollection(int capacity) : base(capacity)
		{
			
		}

		public PathTypeCollection(IEnumerable<PathType> collection) : base(collection)
		{
			
		}

		public PathTypeCollection(IEnumerable<IPath> collection) : base(collection.Cast<PathType>())
		{
			
		}

		public void Add(IPath path) { base.Add(path as PathType); }
		public void AddRange(IEnumerable<IPath> collection) { foreach (var p in collection) Add(p); }

		public void AddOrUpdate(IPath path)
		{
			if (Contains(path.Name))
				Find(path.Name).Path = path.Path;
			else
				Add(path);
		}

		public IPath Find(string name) { return Find(x => x.Name == name); }
		public bool Contains(string name) { return Find(x => x.Name == name) != null; }
		public bool ContainsPath(string path) { return Find(x => x.Path == path) != null; }
		/// <summary>
		/// Removes every entry with this name, not just the first.
		/// </summary>
		public void Remove(string name) { RemoveAll(x => x.Name == name); }
		public void Remove(IPath path) { base.Remove(path as PathType); }
		IEnumerator<IPath> IEnumerable<IPath>.GetEnumerator() { return GetEnumerator(); }

		public void RemoveAll(IEnumerable<PathType> toDelete)
		{
			// Each entry is removed by List.Remove, which takes out the first equal item.
			foreach (var p in toDelete)
				Remove(p);
		}

		internal void PreSerialize() { ForEach(x => ((PathType)x).PreSerialize()); }
		internal void PostSerialize() { ForEach(x => ((PathType)x).PostSerialize()); }
		internal void PostDeserialize() { ForEach(x => ((PathType)x).PostDeserialize()); }
	}
}
