using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster {
    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PrideLix.ca/TalsaTor/RasterLayer/FormatInfo")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/RasterLayer/FormatInfo", IsNullable = false)]
    public class FormatInfo : INotifyPropertyChanged {
        public FormatInfo() => Formats = new FileFormatCollection();

        static FormatInfo s_instance;
        public static FormatInfo Instance =>
            s_instance ?? (s_instance = Serializer.Deserialize<FormatInfo>(Resources.FormatInfo));

        static string s_filters;
        static List<string> s_ext;

        private FileFormatCollection formatsField;

        private string GetFileFiltersInternal(bool readOnly) {
            var filters = Formats.Where(x => !x.Filter.IsNullOrEmpty()).Where(x => x.IsReadOnly == readOnly)
                .Select(x => x.Filter).Distinct().ToDelimited('|');
            return filters;
        }

        private List<string> GetExtensionsInternal(bool readOnly) =>
            Formats.Where(x => !x.Filter.IsNullOrEmpty()).Where(x => x.IsReadOnly == readOnly)
                .SelectMany(x => x.Extension).Select(x => x.Replace("*", "").ToLower()).Distinct().ToList();

        public string GetAllFileFilters(bool readOnly = false) =>
            !s_filters.IsNullOrEmpty() ? s_filters : s_filters = GetFileFiltersInternal(readOnly);

        public List<string> GetExtensions(bool readOnly = false) => s_ext ?? (s_ext = GetExtensionsInternal(readOnly));

        public string GetExtension(string format) =>
            Formats.FirstOrDefault(x => x.Name == format)?.DefaultExt.Replace("*", "");

        public string GetDriver(string ext) => Formats.FirstOrDefault(x => x.Filter.Contains(ext))?.Name;

        public string GetDescription(string ext) => Formats.FirstOrDefault(x => x.Filter.Contains(ext))?.Description;

        public string GetFilter(string format) => Formats.FirstOrDefault(x => x.Name == format)?.Filter;

        public List<string> GetExtensions(string format) => Formats.FirstOrDefault(x => x.Name == format)?.Extension.ToList();

        /// <remarks/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [XmlArrayItem("Format", IsNullable = false)]
        public FileFormatCollection Formats {
            get {
                return this.formatsField;
            }
            set {
                this.formatsField = value;
                this.RaisePropertyChanged("Formats");
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/RasterLayer/FormatInfo")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/RasterLayer/FormatInfo", IsNullable = true)]
    [DebuggerDisplay("{DefaultExt} ({Filter})")]
    public class FileFormat : INotifyPropertyChanged {
        string m_filter;

        private bool? readOnlyField;

        private bool readOnlyFieldSpecified;

        private string[] extensionField;

        private string nameField;

        private string descriptionField;

        public FileFormat() {
            ReadOnly = false;
            ReadOnlySpecified = true;
        }
        /// <remarks/>
        [XmlIgnore]
        public bool IsReadOnly => ReadOnlySpecified && ReadOnly == true;

        public string DefaultExt => Extension.FirstOrDefault()?.Replace("*", "");

        public string Filter => !m_filter.IsNullOrEmpty()
            ? m_filter
            : m_filter = $"{Description}|{Extension.ToDelimited(';')}";

        /// <remarks/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [XmlElement(IsNullable = true)]
        public bool? ReadOnly {
            get {
                return this.readOnlyField;
            }
            set {
                this.readOnlyField = value;
                this.RaisePropertyChanged("ReadOnly");
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool ReadOnlySpecified {
            get {
                return this.readOnlyFieldSpecified;
            }
            set {
                this.readOnlyFieldSpecified = value;
                this.RaisePropertyChanged("ReadOnlySpecified");
            }
        }

        /// <remarks/>
        [XmlElement("Extension")]
        public string[] Extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
                this.RaisePropertyChanged("Extension");
            }
        }

        /// <remarks/>
        [XmlAttribute()]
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
        [XmlAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/RasterLayer/FormatInfo")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/RasterLayer/FormatInfo", IsNullable = true)]
    public class FormatGroup : INotifyPropertyChanged {
        private FileFormatCollection formatField;

        /// <remarks/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [XmlElement("Format")]
        public FileFormatCollection Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
                this.RaisePropertyChanged("Format");
            }
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/RasterLayer/FormatInfo")]
    public class FileFormatCollection : List<FileFormat> {
    }
}
