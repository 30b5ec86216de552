namespace TalsaTor.BaseMap {
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using TalsaTor.BaseMap.Loader;
    using TalsaTor.BaseMap.Objects;
    using TalsaTor.Core.Properties;
    using TalsaTor.Data.FeatureModel;
    using TalsaTor.Geographic;
    using TalsaTor.Geographic.Interfaces;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerDisplay("Name= {Name}, File = {File}")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/BaseMap/IndexMap")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/BaseMap/IndexMap", IsNullable=true)]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class IndexEntryType : IHasExtents, INotifyPropertyChanged {

        private Extents extentsField;

        private IndexEntries entriesField;

        private string nameField;

        private string fileField;

        private string indexField;

        private bool isOverviewField;

        private bool isOverviewFieldSpecified;

        IndexMapType subMap;
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public IndexMapType SubIndex
        {
            get { return subMap; }
            set
            {
                subMap = value;
                Entries = subMap.Entries;
            }
        }

        internal bool HasLevelsLoaded { get => Levels.Any(x => x != null && x.Loaded == true); }

        [System.Xml.Serialization.XmlIgnore]
        internal SimpleFeatureList[] Levels { get; set; }

        internal IList<SimpleFeature> Query(Extents extents, short level, float p)
        {
            return (Levels[level] != null && Levels[level].Loaded) ? 
                Levels[level].Query(extents, level, p) : 
                new List<SimpleFeature>();
        }

        internal bool Load(short level, IFeatureLoader featureLoader, BaseMapConfig config)
        {
            if (level >= Levels.Length)
                return false;

            if (Levels[level] != null && Levels[level].Loaded)
                return false;
            // corretcly use forward slash in files
            File = File.Replace('\\','/');
            Levels[level] = featureLoader.Load(config.GetMapFileName(File, level));
            if (Levels[level] == null)
                Levels[level] = featureLoader.Load(config.GetMapFileName(Name + Resources.ExtMapBasemap, level));
            if (Levels[level] == null)
            {
                Levels[level] = new SimpleFeatureList();
                Trace.TraceError("IndexEntryType.Load: Error loading item \"{0}\" from file \"{1}\" for level {2}", Name, File, level);
                return false;
            }
            Levels[level].Index();
            
            return true;
        }

        internal void Save(IFeatureLoader featureLoader)
        {
            if (Entries == null)
                return;

            foreach (var e in Entries.Entry)
            {
                foreach (var x in e.Levels.Where(x => x != null && x.IsDirty))
                {
                    x?.Save(featureLoader, x.File);
                }
            }
        }

        internal bool IsLoaded(short level) => (level < Levels.Length) && (Levels[level] != null && Levels[level].Loaded);
        
        public int NumFilesLoaded
        {
            get
            {
                int a = 0;
                foreach (var l in Levels)
                {
                    if (l != null && l.Loaded == true)
                        a++;
                }

                return (Entries != null) ? a + Entries.NumFilesLoaded : a;
            }
        }

        #region INotifyPropertyChanged interface
        [field:NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null)) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <remarks/>
        public Extents Extents {
            get {
                return this.extentsField;
            }
            set {
                this.extentsField = value;
                this.RaisePropertyChanged("Extents");
            }
        }
        
        /// <remarks/>
        public IndexEntries Entries {
            get {
                return this.entriesField;
            }
            set {
                this.entriesField = value;
                this.RaisePropertyChanged("Entries");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string File {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
                this.RaisePropertyChanged("File");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
                this.RaisePropertyChanged("Index");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsOverview {
            get {
                return this.isOverviewField;
            }
            set {
                this.isOverviewField = value;
                this.RaisePropertyChanged("IsOverview");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOverviewSpecified {
            get {
                return this.isOverviewFieldSpecified;
            }
            set {
                this.isOverviewFieldSpecified = value;
                this.RaisePropertyChanged("IsOverviewSpecified");
            }
        }
    }
}
