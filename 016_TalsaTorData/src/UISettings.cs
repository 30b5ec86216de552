using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace TalsaTor.Data
{
    /// <summary>
    /// Settings pertaining to the user interface and input handling.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class UISettings
    {
        /// <summary>
        /// Every property reads and writes this collection, so an instance made with the
        /// parameterless constructor has no fields to use.
        /// </summary>
        readonly FieldCollection m_fields;
        public UISettings(FieldCollection fields) => m_fields = fields;

        /// <summary>
        /// Leaves the field collection null; what the properties then do depends on FieldHelper.
        /// </summary>
        public UISettings()
        {
        }

        /// <summary>
        /// Scaling factor of the zoom level.
        /// </summary>
        [XmlIgnore]
        public float ZoomFactor
        {
            // Falls back to 0.2 when no "ZoomFactor" field is stored; the key string must stay the
            // same in the getter and setter.
            get => FieldHelper.Get(m_fields, 0.2f, "ZoomFactor");
            set => FieldHelper.Set(m_fields, value, "ZoomFactor");
        }

        /// <summary>
        /// Scaling factor of the panning speed.
        /// </summary>
        [XmlIgnore]
        public float PanFactor
        {
            get => FieldHelper.Get(m_fields, 0.2f, "PanFactor");
            set => FieldHelper.Set(m_fields, value, "PanFactor");
        }

        /// <summary>
        /// Scaling factor of the mouse wheel delta.
        /// </summary>
        [XmlIgnore]
        public float WheelDelta
        {
            // The default of 120 is written as an int literal but gives a float value.
            get => FieldHelper.Get(m_fields, 120, "WheelDelta");
            set => FieldHelper.Set(m_fields, value, "WheelDelta");
        }

        /// <summary>
        /// Reverses the mouse wheel direction when zooming in/out.
        /// </summary>
        [XmlIgnore]
        public bool ReverseMouseWheel
        {
            // The stored field is looked up by this name, so renaming it would lose saved values.
            get => FieldHelper.Get(m_fields, false, "ReverseMouseWheel");
            set => FieldHelper.Set(m_fields, value, "ReverseMouseWheel");
        }

        /// <summary>
        /// Enable/disable rotation of the map view.
        /// </summary>
        [XmlIgnore]
        public bool RotationEnabled
        {
            get => FieldHelper.Get(m_fields, false, "RotationEnabled");
            set => FieldHelper.Set(m_fields, value, "RotationEnabled");
        }
    }
}
