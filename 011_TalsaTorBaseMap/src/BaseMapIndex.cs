namespace TalsaTor.BaseMap
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using PrideLix.Utility;

    /// <summary>
    /// The base map sets known to the program (the base map layer plugin's configuration).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData"), XmlRoot("BaseMaps", Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData", IsNullable = false)]
    public class BaseMapIndex : SingletonBase<BaseMapIndex>
    {
        private const string EXTENSION = ".BaseMap.xml";

        [XmlElement("BaseMap")]
        public List<BaseMapConfig> BaseMaps { get; set; } = new List<BaseMapConfig>();

        /// <summary>Name of the set used when none is chosen.</summary>
        [XmlAttribute]
        public string Default { get; set; }

        public bool Contains(string name) => BaseMaps.Exists(x => x.Name == name);

        public void Add(BaseMapConfig config) => BaseMaps.Add(config);

        /// <summary>
        /// Replaces the shared index with the one held in the element; null leaves it as it is.
        /// </summary>
        public static void Load(XmlElement element)
        {
            if (element != null)
                Instance = FromElement(element);
        }

        /// <summary>
        /// The *.BaseMap.xml files in the folder and its sub-folders.
        /// </summary>
        public static string[] GetMapSets(string path) => Directory.GetFiles(path, "*" + EXTENSION, SearchOption.AllDirectories);

        /// <summary>
        /// The set name of a config file: "Topo.BaseMap.xml" gives "Topo".
        /// </summary>
        public static string GetMapSetName(string fileName)
        {
            var name = Path.GetFileName(fileName);
            return name.EndsWith(EXTENSION, StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - EXTENSION.Length) : Path.GetFileNameWithoutExtension(name);
        }
    }
}
