using PrideLix.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalsaTor.Common;

namespace TalsaTor.Vector
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://PrideLix.ca/TalsaTor/VectorLayer/FormatInfo")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/VectorLayer/FormatInfo", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FormatInfo : Serializable<FormatInfo>, System.ComponentModel.INotifyPropertyChanged
    {

        private static FormatInfo s_instance;
        private FormatCollection formatsField;

        public FormatInfo()
        {
            this.Formats = new FormatCollection();
        }

        public static FormatInfo Instance
        {
            get
            {
                return s_instance ?? (s_instance = Serializable<FormatInfo>.FromXml(Properties.Resources.FormatInfo));
            }
        }

        public static int Comparison(Format x, Format y)
        {
            if (x.Rare)
                return y.Rare ? x.Name.CompareTo(y.Name) : 1;
            if (y.Rare)
                return x.Rare ? x.Name.CompareTo(y.Name) : -1;
            return x.Name.CompareTo(y.Name);
        }

        public string GetFileFilters(bool read, bool write)
        {
            var s = new StringBuilder();
            Formats.Sort(Comparison);
            foreach (var f in Formats.Where(x => x.Type == FormatType.File))
            {
                if (read && !write)
                {
                    if (f.ReadSpecified && f.Read)
                        s.AppendFormat("{0}|{1}|", f.Description, f.Extension.Length == 0 ? "*.*" : f.Extension.ToDelimited(';'));
                }
                else if (write && !read)
                {
                    if (f.WriteSpecified && f.Write)
                        s.AppendFormat("{0}|{1}|", f.Description, f.Extension.Length == 0 ? "*.*" : f.Extension.ToDelimited(';'));
                }
                else
                    s.AppendFormat("{0}|{1}|", f.Description, f.Extension.Length == 0 ? "*.*" : f.Extension.ToDelimited(';'));
            }
            if (s.Length > 0)
                s.Remove(s.Length - 1, 1);

            return s.ToString();
        }

        internal string GetExtension(string format)
        {
            var f = Formats.FirstOrDefault(x => x.Name == format);
            return f?.Extension.FirstOrDefault();
        }

        internal string GetFilter(string format)
        {
            return Formats.Find(x => x.Name == format)?.Filter;
        }

        internal string GetFormat(string ext)
        {
            // return the first format that has the extension ... not 100% safe
            return Formats.Find(x => !String.IsNullOrEmpty(x.Filter) && x.Filter.Contains(ext))?.Name;
        }

        internal List<string> GetExtensions()
        {
            return GetExtensions(false);
        }

        internal List<string> GetExtensions(bool write)
        {
            Formats.Sort(Comparison);
            return write ?
                   Formats.Where(x => x.Type == FormatType.File).Where(x => x.WriteSpecified && x.Write && !String.IsNullOrEmpty(x.Filter)).SelectMany(x => x.Extension).Select(x => x.Replace("*", "")).ToList() :
                   Formats.Where(x => x.Type == FormatType.File).Where(x => !String.IsNullOrEmpty(x.Filter)).SelectMany(x => x.Extension).Select(x => x.Replace("*", "")).ToList();
        }

        [field: System.NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
        public FormatCollection Formats
        {
            get
            {
                return this.formatsField;
            }
            set
            {
                this.formatsField = value;
                this.RaisePropertyChanged("Formats");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerDisplayAttribute("Name = {Name}")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/VectorLayer/FormatInfo")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/VectorLayer/FormatInfo", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Format : System.ComponentModel.INotifyPropertyChanged
    {

        private string[] extensionField;

        private string nameField;

        private string descriptionField;

        private string documentationField;

        private bool readField;

        private bool readFieldSpecified;

        private bool writeField;

        private bool writeFieldSpecified;

        private bool rareField;

        private bool rareFieldSpecified;

        private FormatType typeField;

        public Format()
        {
            this.Read = true;
            this.ReadSpecified = true;
            this.Write = false;
            this.WriteSpecified = true;
            this.Rare = false;
            this.RareSpecified = true;
        }

        public string DefaultExt
        {
            get { return Extension.Length == 0 ? null : Extension[0].Replace("*",""); }
        }

        public string Filter
        {
            get { return m_filter ?? (m_filter = String.Format("{0}|{1}", Description, Extension?.ToDelimited(';'))); }
        }

        private string m_filter;

        [field: System.NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Extension")]
        public string[] Extension
        {
            get
            {
                return this.extensionField;
            }
            set
            {
                this.extensionField = value;
                this.RaisePropertyChanged("Extension");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "anyURI")]
        public string Documentation
        {
            get
            {
                return this.documentationField;
            }
            set
            {
                this.documentationField = value;
                this.RaisePropertyChanged("Documentation");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Read
        {
            get
            {
                return this.readField;
            }
            set
            {
                this.readField = value;
                this.RaisePropertyChanged("Read");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReadSpecified
        {
            get
            {
                return this.readFieldSpecified;
            }
            set
            {
                this.readFieldSpecified = value;
                this.RaisePropertyChanged("ReadSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Write
        {
            get
            {
                return this.writeField;
            }
            set
            {
                this.writeField = value;
                this.RaisePropertyChanged("Write");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WriteSpecified
        {
            get
            {
                return this.writeFieldSpecified;
            }
            set
            {
                this.writeFieldSpecified = value;
                this.RaisePropertyChanged("WriteSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Rare
        {
            get
            {
                return this.rareField;
            }
            set
            {
                this.rareField = value;
                this.RaisePropertyChanged("Rare");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RareSpecified
        {
            get
            {
                return this.rareFieldSpecified;
            }
            set
            {
                this.rareFieldSpecified = value;
                this.RaisePropertyChanged("RareSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FormatType Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
                this.RaisePropertyChanged("Type");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/VectorLayer/FormatInfo")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/VectorLayer/FormatInfo", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FormatGroup : System.ComponentModel.INotifyPropertyChanged
    {

        private FormatCollection formatField;

        /// <remarks/>
        [field: System.NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Format")]
        public FormatCollection Format
        {
            get
            {
                return this.formatField;
            }
            set
            {
                this.formatField = value;
                this.RaisePropertyChanged("Format");
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/VectorLayer/FormatInfo")]
    public class FormatCollection : List<Format>
    {
        public FormatCollection()
        {
        }

        public FormatCollection(IEnumerable<Format> collection) : base(collection)
        {
        }

        public FormatCollection(int capacity) : base(capacity)
        {
        }
    }
}
