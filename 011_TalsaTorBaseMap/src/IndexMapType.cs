namespace TalsaTor.BaseMap
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using TalsaTor.Geographic;
    using PrideLix.Utility;
    using System.ComponentModel;
    using TalsaTor.Geographic.Projections;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;

    [Serializable, DesignerCategory("code"), DebuggerDisplay("Files = {NumFilesLoaded} Items = ")]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/IndexMap"), XmlRoot("IndexMap", Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/IndexMap", IsNullable = false)]
    public class IndexMapType : Serializable<IndexMapType>, INotifyPropertyChanged
    {
        #region Fields

        [NonSerialized]
        private ISpatialIndex<IndexEntryType> m_spatialIndex;
        private XmlSerializerNamespaces m_ns;
        private Extents extentsField;
        private IndexEntries entriesField;

        #endregion

        public IndexMapType()
        {
            Entries = new IndexEntries();
        }

        #region Private and Protected Methods

        public void Index()
        {
            if (m_spatialIndex != null) return;
            if (Extents == null) return;
            m_spatialIndex = SpatialIndexFactory<IndexEntryType>.Create(Extents, "QuadTree");
            Insert(Entries.Entry);
        }

        private void Insert(IndexEntryTypeCollection entries)
        {
            if (entries == null) return;
            foreach( IndexEntryType entry in entries ) {
                // overviews should not be searchable
                if( (entry.IsOverviewSpecified && entry.IsOverview) || entry.Name.Contains("Index") ) continue;

                m_spatialIndex.Insert(entry);
                if (entry.Entries == null) continue;

                var items = entry.Entries.Entry;
                if (null != items)
                    Insert(items);
            }
        }

        public List<IndexEntryType> Query(TalsaTor.Geographic.Extents extents, int level)
        {
            Index();

            if (m_spatialIndex == null)
                return new List<IndexEntryType>();

            var items = m_spatialIndex.Query(extents);

            if (level == 0)
            {
                var subItems = new List<IndexEntryType>();
                foreach (var item in items)
                {
                    if (StringHelper.IsNullOrEmpty(item.Index))
                    {
                        // Check Level0 Sub-Directory for new Index.
                        var path = GetFilePath(Path.Combine("Level0", item.File));
                        path = Path.ChangeExtension(path, "xml");
                        if (!File.Exists(path))
                            continue;

                        item.Index = Path.GetFileName(path);
                    }

                    if (item.SubIndex == null)
                    {
                        try
                        {
                            item.SubIndex = IndexMapType.FromFile(GetFilePath(Path.Combine("Level0", item.Index)));
                            item.SubIndex.Index();
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError("Error loading sub-index from {0}:\r\n{1}", GetFilePath(item.File), ex);
                        }
                    }

                    if (item.SubIndex != null)
                        subItems.AddRange(item.SubIndex.Query(extents, level - 1));
                }

                items.AddRange(subItems);
            }

            return items;
        }

        private string GetFilePath(string fileName)
        {
            if (SerializationSource.StartsWith(SerializationSources.File))
                return Path.Combine(Path.GetDirectoryName(SerializationSource.Replace(SerializationSources.File, "")), fileName);

            return string.Empty;
        }

        protected override XmlSerializerNamespaces Namespaces
        {
            get
            {
                if( m_ns == null ) {
                    m_ns = new XmlSerializerNamespaces();

                    // namespaces are always the same
                    m_ns.Add("tng", "http://PrideLix.ca/TalsaTor/Geographic");
                    m_ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                }

                return m_ns;
            }
        }

        public int NumFilesLoaded
        {
            get
            {
                return Entries.Entry.Aggregate(0, (acc, entry) => acc += entry.NumFilesLoaded);
            }
        }

        public int Count
        {
            get
            {
                return Entries.Entry.Aggregate(0, (acc, entry) => acc += (entry.Entries == null ? 0 : entry.Entries.Count));
            }
        }

        private Extents CalculateExtents()
        {
            Trace.TraceInformation("IndexMapType.CalculateExtents: Recalculating the extents of the feature set.");
            var extents = new Extents();
            foreach (var entry in Entries.Entry)
            {
                // overviews should not be searchable
                if (entry.IsOverviewSpecified && entry.IsOverview) continue;

                extents.Union(entry.Extents);
            }

            return extents;
        }

        protected override IndexMapType OnPreSerialize()
        {
            if (Entries != null && Entries.Count == 0) Entries = null;
            return base.OnPreSerialize();
        }

        protected override IndexMapType OnPostDeserialize()
        {
            Entries.Entry.ForEach(x => x.Init());
            if (Extents.IsNullOrEmpty())
                Extents = this.CalculateExtents();

            if (StringHelper.IsNullOrEmpty(Extents.SRS)) Extents.SRS = "3857";

            return this;
        }

        [NonSerialized]
        private bool m_isProjected = false;

        public void Project(IProjection projection)
        {
            if (m_isProjected) return;

            var extents = new Extents();
            foreach (var entry in Entries.Entry)
            {
                entry.Extents = new Extents( projection.Project(entry.Extents));
                extents.Union(entry.Extents);
            }

            Extents = extents;
            m_isProjected = true;
        }

        #endregion

        #region IPropertyChanged

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///   Raises the PropertyChanged event.
        /// </summary>
        /// <param name = "propertyName">Name of the property that was changed.</param>
        protected void RaisePropertyChanged( string propertyName )
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if( propertyChanged != null ) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Properties

        public Extents Extents
        {
            get
            {
                return extentsField;
            }
            set
            {
                extentsField = value;
                RaisePropertyChanged("Extents");
            }
        }

        public IndexEntries Entries
        {
            get
            {
                return entriesField;
            }
            set
            {
                entriesField = value;
                RaisePropertyChanged("Entries");
            }
        }

        #endregion
    }
}
