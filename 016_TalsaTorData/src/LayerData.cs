using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Data
{
    /// <summary>
    /// A saved layer (a map's &lt;Layer&gt; or a layer template): the layer's type and assembly, its
    /// fields and its own data in Any.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/MapFile")]
    [XmlRoot("Layer", Namespace = "http://PrideLix.ca/TalsaTor/Data/MapFile", IsNullable = false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LayerData : Serializable<LayerData>, ILayerData
    {
        public LayerData()
        {
            ID = Guid.NewGuid();
            Fields = new FieldCollection();
        }

        /// <summary>Describes the layer. A layer standing in for one that failed to load (it has a
        /// string Assembly) keeps the Type and Assembly it was read with.</summary>
        public LayerData(ILayer layer)
        {
            ID = layer.ID;
            Name = layer.Name;
            Description = layer.Description;
            Fields = layer.Fields == null ? new FieldCollection() : new FieldCollection(layer.Fields);
            Any = layer.Any;
            Type = layer.GetType().FullName;
            Assembly = layer.GetType().Assembly.GetName().Name;
            if (layer.GetType().GetProperty("Assembly")?.GetValue(layer) is string assembly)
            {
                Type = layer.Type;
                Assembly = assembly;
            }
        }

        [XmlAttribute] public Guid ID { get; set; }
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Description { get; set; }
        [XmlAttribute] public string Type { get; set; }
        [XmlAttribute] public string Assembly { get; set; }

        [XmlArrayItem(IsNullable = false, Namespace = "http://PrideLix.ca/TalsaTor/Data")]
        public FieldCollection Fields { get; set; }

        [XmlAnyElement]
        public XmlElement Any { get; set; }

        [XmlIgnore]
        public Icon Icon { get; set; }

        /// <summary>Creates the described layer from Type in Assembly (an assembly name or a file path)
        /// and gives it this ID, name, description, fields and data.</summary>
        public ILayer CreateLayer()
        {
            var assembly = File.Exists(Assembly)
                ? System.Reflection.Assembly.LoadFrom(Assembly)
                : System.Reflection.Assembly.Load(Assembly);
            var layer = (ILayer)Activator.CreateInstance(assembly.GetType(Type, true));
            if (ID != Guid.Empty) layer.ID = ID;
            layer.Name = Name;
            layer.Description = Description;
            if (Fields != null) layer.Fields = new FieldCollection(Fields);
            layer.Any = Any;
            return layer;
        }

        /// <summary>The icon of the layer this data creates.</summary>
        public Icon GetIcon() => CreateLayer()?.Icon;

        internal void Preserialize()
        {
            if (Fields != null && Fields.Count == 0) Fields = null;
        }

        internal void PostDeserialize()
        {
            if (Fields == null) Fields = new FieldCollection();
        }

        protected override LayerData OnPreSerialize()
        {
            Preserialize();
            return base.OnPreSerialize();
        }

        protected override void OnPostSerialize()
        {
            PostDeserialize();
            base.OnPostSerialize();
        }

        protected override LayerData OnPostDeserialize()
        {
            PostDeserialize();
            return base.OnPostDeserialize();
        }
    }
}
