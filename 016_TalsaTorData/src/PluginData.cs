using System;
using System.Linq;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Data
{
    [System.Diagnostics.DebuggerDisplay("Name = {Name} {Assembly}, {Type}")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Configuration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Configuration", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class PluginData : ClassType, TalsaTor.Interfaces.IPluginData, ICloneable
    {

        private FieldCollection fieldsField;

        [NonSerialized]
        private System.Xml.XmlElement anyField;

        private bool enabledField;

        private string descriptionField;

        private string versionField;

        private string keyField;

        private int priorityField;

        private bool priorityFieldSpecified;

        public static int DefaultPriority = 999999;

        public PluginData()
        {
            this.Enabled = true;
            this.Priority = PluginData.DefaultPriority;
            this.Fields = new FieldCollection();
        }


        /// <summary>
        /// constructor
        /// </summary>
        public PluginData(string name, string type, string assembly, bool enabled, System.Xml.XmlElement any) : this()
        {
            this.Name = name;
            this.Type = type;
            this.Assembly = assembly;
            this.Enabled = enabled;
            this.Any = any;
        }
        public PluginData(PluginData other)
        {
            this.ID = other.ID;
            this.Any = other.Any;
            this.Assembly = other.Assembly;
            this.Description = other.Description;
            this.Enabled = other.Enabled;
            this.Fields = new FieldCollection(other.Fields);
            this.Index = other.Index;
            this.Key = other.Key;
            this.Name = other.Name;
            this.Priority = other.Priority;
            this.Version = other.Version;
            this.PrioritySpecified = other.PrioritySpecified;
            this.Type = other.Type;
        }

        internal System.Version GetVersion()
        {
            System.Version result;
            var success = System.Version.TryParse(this.Version, out result);
            return success ? result : new System.Version(0, 0, 0, 0);
        }

        /// <summary>
        /// generate a copy
        /// </summary>
        /// <returns></returns>
        public PluginData Clone()
        {
            return new PluginData(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        [System.Xml.Serialization.XmlIgnore()]
        public Guid ID { get; set; }
        [XmlIgnore]
        public global::TalsaTor.Interfaces.IPlugin Plugin { get; set; }
        [XmlIgnore]
        int? global::TalsaTor.Interfaces.IPluginData.Priority
        {
            get => this.priorityField != PluginData.DefaultPriority ? priorityField : (int?)null;
            set { this.priorityField = value.GetValueOrDefault(PluginData.DefaultPriority); }
        }
        [XmlIgnore]
        public int? Index
        {
            get
            {
                return new Nullable<int>(this.Fields.Get<int>("Index"));
            }
            set
            {
                this.Fields.Set("Index", value);
                this.RaisePropertyChanged("Index");
            }
        }

        global::TalsaTor.Interfaces.IFieldCollection global::TalsaTor.Interfaces.IPluginData.Fields
        {
            get => this.Fields;
            set { }
        }

        public override string ToString() => $"{this.Name} {this.Assembly}";

        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = false)]
        public FieldCollection Fields
        {
            get
            {
                return this.fieldsField;
            }
            set
            {
                this.fieldsField = value;
                this.RaisePropertyChanged("Fields");
            }
        }


        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any
        {
            get
            {
                return this.anyField;
            }
            set
            {
                this.anyField = value;
                this.RaisePropertyChanged("Any");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Enabled
        {
            get
            {
                return this.enabledField;
            }
            set
            {
                this.enabledField = value;
                this.RaisePropertyChanged("Enabled");
            }
        }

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
                this.RaisePropertyChanged("Version");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
                this.RaisePropertyChanged("Key");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                this.priorityField = value;
                this.RaisePropertyChanged("Priority");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrioritySpecified
        {
            get
            {
                return this.priorityFieldSpecified;
            }
            set
            {
                this.priorityFieldSpecified = value;
                this.RaisePropertyChanged("PrioritySpecified");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Configuration")]
    public class PluginDataCollection : System.Collections.Generic.List<PluginData>
    {

        public bool Contains(string type)
        {
            return this.FirstOrDefault(x => x.Type == type) != null;
        }

        public void ImportPluginsData(string directory)
        {
            if (directory.IsNullOrEmpty() || !System.IO.Directory.Exists(directory))
                return;
            foreach (var path in System.IO.Directory.GetFiles(directory, "*.Plugins.xml"))
                this.ImportPluginData(path);
        }

        public void ImportPluginData(string path)
        {
            try
            {
                Trace.TraceVerbose(nameof(PluginDataCollection) + "." + nameof(ImportPluginData));
                if (path.IsNullOrEmpty() || !System.IO.File.Exists(path))
                {
                    Trace.TraceWarning(nameof(PluginDataCollection) + "." + nameof(ImportPluginData) + ": path is null or file does not exist");
                    return;
                }
                Trace.TraceVerbose(nameof(PluginDataCollection) + "." + nameof(ImportPluginData) + ": importing \"{0}\" ", path);
                PluginsType pluginsData = Serializable<PluginsType>.FromFile(path);
                if (pluginsData == null)
                {
                    Trace.TraceWarning(nameof(PluginDataCollection) + "." + nameof(ImportPluginData) + ": could not deserialize \"{0}\"", path);
                    return;
                }
                foreach (var plugin in pluginsData.Plugin)
                    this.ImportPluginData(plugin);
                FileSystem.DeleteFile(path);
            }
            catch (Exception ex)
            {
                Trace.TraceError(nameof(PluginDataCollection) + "." + nameof(ImportPluginData) + ": Error loading new plugins from {0}:\r\n{1}", path, ex);
            }
        }

        private void ImportPluginData(PluginData pluginData)
        {
            try
            {
                // check for valid plugin
                if (pluginData == null)
                {
                    Trace.TraceError(nameof(PluginDataCollection) + "." + nameof(ImportPluginData) + ": pluginData is null");
                    return;
                }
                var existing = this.Where(x => x.Assembly == pluginData.Assembly).Where(x => x.Type == pluginData.Type).FirstOrDefault();
                if (existing == null)
                {
                    this.Add(pluginData);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(nameof(PluginDataCollection) + "." + nameof(ImportPluginData) + ": Error loading plugin \"{0}\":\r\n{1}", pluginData.Name, ex);
            }
        }
    }
}
