/*
 * Plugin descriptor holding type and assembly names, an enabled switch, a key, a version, a
 * nullable priority, extra XML and fields. IPluginManager loads plugins from it and matches
 * against it.
 */
using System;
using System.Xml;

namespace TalsaTor.Interfaces
{
    public interface IPluginData
    {
        string Name { get; set; }
        string Description { get; set; }
        string Type { get; set; }
        string Assembly { get; set; }
        bool Enabled { get; set; }
        string Key { get; set; }
        String Version { get; set; }

        int? Priority { get; set; }

        XmlElement Any { get; set; }

        IFieldCollection Fields { get; set; }
    }
}
