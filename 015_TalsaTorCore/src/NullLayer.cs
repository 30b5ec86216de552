/*
 * A layer with one fixed identifier and the name "Null Layer", shared through Default, or built
 * from LayerData whose name, type, Assembly and Any values replace the defaults.
 */
using System.ComponentModel;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    class NullLayer : Layer
    {
        const string LAYER_ID = "2EAFEBAF-1A25-4454-AD14-A09DF8992D66";
        readonly static NullLayer m_nullLayer = new NullLayer();

        internal NullLayer() : base(LAYER_ID, "Null Layer")
        {
        }

        internal NullLayer(LayerData layerData) : base(LAYER_ID, "Null Layer")
        {
            Name = layerData.Name;
            Type = layerData.Type;
            Assembly = layerData.Assembly;
            Any = layerData.Any;
        }
        public string Assembly { get; internal set; }

        public static Layer Default { get => m_nullLayer; }
    }
}
