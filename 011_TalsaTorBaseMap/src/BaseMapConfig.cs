namespace TalsaTor.BaseMap
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using PrideLix.Utility;
    using TalsaTor.Core.Properties;

    /// <summary>
    /// Configuration of one base map set: its folder, index file and type (style) data.
    /// </summary>
    [Serializable, DesignerCategory("code"), TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData"), XmlRoot("BaseMap", Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData", IsNullable = false)]
    public class BaseMapConfig : Serializable<BaseMapConfig>
    {
        /// <summary>
        /// The folder the map files are resolved in; BaseDirectory, else the config file's folder.
        /// </summary>
        [NonSerialized]
        internal string m_directory;

        public string Name { get; set; }

        /// <summary>Index file (index.xml) or single map file, relative to the directory.</summary>
        public string Index { get; set; }

        private string m_baseDirectory;

        /// <summary>
        /// The folder of the map files; when the config file names none, the config file's folder, so
        /// that a map which saves this config finds its files again.
        /// </summary>
        public string BaseDirectory
        {
            get => !StringHelper.IsNullOrEmpty(m_baseDirectory) ? m_baseDirectory
                : SerializationSource.StartsWith(SerializationSources.File) ? Path.GetDirectoryName(SerializationSource.Substring(SerializationSources.File.Length))
                : null;
            set => m_baseDirectory = value;
        }

        /// <summary>Overview (preview) map file.</summary>
        public string Overview { get; set; }

        /// <summary>Name of the index entry this config was registered under.</summary>
        public string Ref { get; set; }

        /// <summary>Type data file, relative to the directory; empty for the default type data.</summary>
        public string StyleData { get; set; }

        public bool ShowElevation { get; set; }

        [XmlIgnore]
        public bool ShowElevationSpecified { get; set; }

        [XmlIgnore, Browsable(false)]
        public string Directory => !StringHelper.IsNullOrEmpty(m_directory) ? m_directory : BaseDirectory ?? string.Empty;

        [XmlIgnore]
        public string IndexFileName => Path.Combine(Directory, Index ?? "index.xml");

        [XmlIgnore]
        public string TypeDataFileName => StringHelper.IsNullOrEmpty(StyleData)
            ? Path.Combine(Utility.PluginDataDirectory, "DefaultTypeData.xml")
            : Path.Combine(Directory, StyleData);

        /// <summary>
        /// The path of a map file in the set.
        /// </summary>
        public string GetMapFileName(string file) => Path.Combine(Directory, file);

        /// <summary>
        /// The path of a map file in the set's LevelN folder.
        /// </summary>
        public string GetMapFileName(string file, int level) => Path.Combine(Directory, "Level" + level, file);

        /// <summary>
        /// Creates the config of a base map folder, writing its index.xml from the map files in its
        /// Level0 folder, where the entries are loaded from, when it has none.
        /// </summary>
        public static BaseMapConfig Create(string directory)
        {
            var config = new BaseMapConfig { Name = Path.GetFileName(directory.TrimEnd(Path.DirectorySeparatorChar)), BaseDirectory = directory, Index = "index.xml" };
            var level0 = Path.Combine(directory, "Level0");
            if (!File.Exists(config.IndexFileName))
            {
                var index = new IndexMapType();
                foreach (var file in (System.IO.Directory.Exists(level0) ? System.IO.Directory.GetFiles(level0) : new string[0])
                    .Where(x => x.EndsWith(Resources.ExtMapBasemap, StringComparison.OrdinalIgnoreCase)))
                {
                    var features = BaseMapReader2.Read(file);
                    if (features == null) continue;
                    // The index is in the map's units, as the set's level files are.
                    features.Project(TalsaTor.Geographic.Projections.ProjectionFactory.Create(TalsaTor.Data.Configuration.Current.Settings.ProjectionLib, TalsaTor.Data.Configuration.Current.Settings.Projection));
                    var entry = features.ToIndexEntry();
                    entry.File = Path.GetFileName(file);
                    index.Entries.Add(entry);
                }
                if (index.Entries.Count == 0)
                    throw new FileNotFoundException("No base map files in " + directory);
                index.ToFile(config.IndexFileName);
            }
            return config;
        }

        public override string ToString() => Name;
    }
}
