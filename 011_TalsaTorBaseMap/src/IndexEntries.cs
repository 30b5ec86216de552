namespace TalsaTor.BaseMap {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/BaseMap/IndexMap")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/BaseMap/IndexMap", IsNullable=true)]
    [System.Diagnostics.DebuggerDisplay("Count = {Count}")]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class IndexEntries : INotifyPropertyChanged {
        
        private IndexEntryTypeCollection entryField;
        
        private string fileField;

        public IndexEntries() {
            Entry = new IndexEntryTypeCollection();
        }

        public IndexEntryType this[int i]
        {
            get { return Entry?[i]; }
            set { if (Entry != null) entryField[i] = value; }
        }
        public void Add(IndexEntryType indexEntryType)
        {
            Entry.Add(indexEntryType);
        }
        public void Remove(IndexEntryType indexEntryType)
        {
            if(indexEntryType != null)
                Entry.Remove(indexEntryType);
        }

        public int Count { get => Entry.Count; }
        
        public IndexEntryType Find(Predicate<IndexEntryType> match)
        {
            return Entry.Find(match);
        }
        public IndexEntryType FirstOrDefault(Func<IndexEntryType, bool> func)
        {
            return Entry.FirstOrDefault(func);
        }
        public bool Contains(string name)
        {
            return Entry.FirstOrDefault(x => x.Name == name) != null;
        }

        public int NumFilesLoaded
        {
            get { return Entry.Aggregate(0, (a, e) => a += e.NumFilesLoaded); }
        }

        #region INotifyPropertyChanged interface
        [field:NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null)) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Entry")]
        public IndexEntryTypeCollection Entry {
            get {
                return this.entryField;
            }
            set {
                this.entryField = value;
                this.RaisePropertyChanged("Entry");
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
    }
}
