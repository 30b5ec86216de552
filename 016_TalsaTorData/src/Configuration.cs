using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Data
{
    /// <summary>
    /// The program's configuration document (root &lt;Configuration&gt;): licence key, identity, the
    /// plugins to load and the settings. Current is the loaded one, FileName where it is saved.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Configuration")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Configuration", IsNullable = false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Configuration : Serializable<Configuration>
    {
        public Configuration()
        {
            Plugins = new PluginDataCollection();
            Settings = new SettingsType();
        }

        /// <summary>The configuration in use; an empty one until LoadConfig runs.</summary>
        public static Configuration Current { get; private set; } = new Configuration();

        /// <summary>The expanded path Current is read from and saved to.</summary>
        public static string FileName { get; private set; }

        /// <summary>Reads the file at path (tokens expanded); a missing file gives a new configuration.</summary>
        public static Configuration LoadConfig(string path)
        {
            FileName = Paths.Expand(path);
            var config = File.Exists(FileName) ? FromFile(FileName) : null;
            SetConfig(config ?? new Configuration());
            Trace.TraceInformation("Configuration.LoadConfig: \"{0}\", {1} plugins", FileName, Current.Plugins.Count);
            return Current;
        }

        public static void SetConfig(Configuration configuration)
        {
            if (configuration == null) return;
            configuration.IsFirstTime = string.IsNullOrEmpty(configuration.ID);
            Current = configuration;
        }

        public static void SaveConfig()
        {
            if (string.IsNullOrEmpty(FileName)) { Trace.TraceError("Configuration.SaveConfig: no file name"); return; }
            Current.ToFile(FileName);
        }

        /// <summary>Gives a configuration without an ID (its first run) a new one and saves it.</summary>
        public static void Update()
        {
            if (!string.IsNullOrEmpty(Current.ID)) return;
            Current.ID = Guid.NewGuid().ToString();
            SaveConfig();
        }

        /// <summary>Registers the {TalsaTor...} and {Plugins} path tokens.</summary>
        public static void RegisterPaths()
        {
            var maps = Path.Combine(Paths.MyDocuments, "TalsaTor");
            Paths.Register("{TalsaTorMaps}", maps);
            Paths.Register("{TalsaTorTemplates}", Path.Combine(maps, "Templates"));
            Paths.Register("{TalsaTorTemp}", Path.Combine(Path.GetTempPath(), "TalsaTor"));
            Paths.Register("{Plugins}", Path.Combine(Paths.ApplicationDirectory, "Plugins"));
        }

        /// <summary>True when the loaded configuration had no ID yet.</summary>
        [XmlIgnore, Browsable(false)]
        public bool IsFirstTime { get; private set; }

        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Version { get; set; }

        /// <summary>Licence key.</summary>
        [XmlAttribute]
        public string Key { get; set; }

        [XmlArrayItem("Plugin", IsNullable = false)]
        public PluginDataCollection Plugins { get; set; }

        public SettingsType Settings { get; set; }

        protected override XmlSerializerNamespaces Namespaces
        {
            get
            {
                var ns = new XmlSerializerNamespaces();
                ns.Add("", "http://PrideLix.ca/TalsaTor/Configuration");
                ns.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
                ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                return ns;
            }
        }

        protected override Configuration OnPostDeserialize()
        {
            if (Plugins == null) Plugins = new PluginDataCollection();
            if (Settings == null) Settings = new SettingsType();
            if (Settings.MRU == null) Settings.MRU = new MRUType();
            if (Settings.Actions == null) Settings.Actions = new ActionTypeCollection();
            if (Settings.Fields == null) Settings.Fields = new FieldCollection();
            return base.OnPostDeserialize();
        }
    }

    /// <summary>
    /// The settings the program reads; the less common ones live in Fields.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Configuration")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SettingsType
    {
        public SettingsType()
        {
            MRU = new MRUType();
            Actions = new ActionTypeCollection();
            Fields = new FieldCollection();
            SelectThreshold = 5;
            PromptForLayerRemove = true;
        }

        [XmlAttribute] public string LayerTemplateDirectory { get; set; }
        [XmlAttribute] public string MapTemplateDirectory { get; set; }
        [XmlAttribute] public string DocumentationPath { get; set; }
        [XmlAttribute] public string DefaultMap { get; set; }
        [XmlAttribute] public string DefaultStyleFileName { get; set; }

        /// <summary>Projection factory name and its parameter (an SRS), for ProjectionFactory.Create.</summary>
        [XmlAttribute] public string ProjectionLib { get; set; }
        [XmlAttribute] public string Projection { get; set; }

        /// <summary>Selection distance in screen pixels.</summary>
        [XmlAttribute, DefaultValue(5d)] public double SelectThreshold { get; set; }
        [XmlAttribute, DefaultValue(true)] public bool PromptForLayerRemove { get; set; }

        public MRUType MRU { get; set; }

        [XmlArrayItem("Action", IsNullable = false)]
        public ActionTypeCollection Actions { get; set; }

        [XmlArrayItem(IsNullable = false, Namespace = "http://PrideLix.ca/TalsaTor/Data")]
        public FieldCollection Fields { get; set; }
    }

    /// <summary>
    /// A .NET type named by Type and Assembly.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Configuration")]
    [XmlInclude(typeof(PluginData))]
    [XmlInclude(typeof(ActionType))]
    public class ClassType : INotifyPropertyChanged
    {
        private string nameField;
        private string typeField;
        private string assemblyField;

        [XmlAttribute]
        public string Name { get => nameField; set { nameField = value; RaisePropertyChanged("Name"); } }

        [XmlAttribute]
        public string Type { get => typeField; set { typeField = value; RaisePropertyChanged("Type"); } }

        [XmlAttribute]
        public string Assembly { get => assemblyField; set { assemblyField = value; RaisePropertyChanged("Assembly"); } }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// A named action whose handler interface is Type; Implementation is the type name of the plugin
    /// chosen to handle it.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Configuration")]
    public class ActionType : ClassType
    {
        private string implementationField;

        public ActionType() { }

        public ActionType(string name, string type)
        {
            Name = name;
            Type = type;
        }

        [XmlAttribute]
        public string Implementation { get => implementationField; set { implementationField = value; RaisePropertyChanged("Implementation"); } }
    }

    /// <summary>
    /// A plugin descriptor file (*.Plugins.xml): &lt;Plugins&gt; holding &lt;Plugin&gt; items.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Configuration")]
    [XmlRoot("Plugins", Namespace = "http://PrideLix.ca/TalsaTor/Configuration", IsNullable = false)]
    public class PluginsType : Serializable<PluginsType>
    {
        [XmlElement("Plugin")]
        public PluginData[] Plugin { get; set; } = new PluginData[0];
    }
}
