using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using TalsaTor.Data.Interfaces;

namespace TalsaTor.Data.StyleModel
{
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerDisplay("Name = {Name} ({Path}) Size = {Size} Color = {Colour.Color}")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [XmlInclude(typeof(XPMPointStyle))]
    [XmlInclude(typeof(FontPointStyle))]
    [XmlInclude(typeof(ShapePointStyle))]
    [XmlInclude(typeof(IconPointStyle))]
    [XmlInclude(typeof(SpritePointStyle))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PointStyle : Style, ICloneable, IHasPoint
    {
        private ColourType colourField;
        private ColourType lineColourField;
        private float sizeField;
        private bool sizeFieldSpecified;

        public ColourType Colour
        {
            get { return colourField; }
            set { colourField = value; RaisePropertyChanged("Colour"); }
        }


        [XmlElement(IsNullable = true)]
        public ColourType LineColour
        {
            get { return lineColourField; }
            set { lineColourField = value; RaisePropertyChanged("LineColour"); }
        }

        [XmlAttribute()]
        public float Size
        {
            get { return sizeField; }
            set { sizeField = value; RaisePropertyChanged("Size"); }
        }
        [XmlIgnore]
        public bool SizeSpecified
        {
            get { return sizeFieldSpecified; }
            set { sizeFieldSpecified = value; RaisePropertyChanged("SizeSpecified"); }
        }

        public const float DEFAULT_SIZE = 2.0f;
        public PointStyle()
        {
            Colour = ColourType.Default;
            Size = DEFAULT_SIZE;
        }

        public PointStyle(ColourType color) : this()
        {
            Colour = new ColourType(color);

        }

        public PointStyle(ColourType color, float size) : this()
        {
            Colour = new ColourType(color);
            Size = size;
        }

        public PointStyle(PointStyle style) : base(style)
        {
            Colour = new ColourType(style.Colour);
            LineColour = style.LineColour == null ? null : new ColourType(style.LineColour);
            Size = style.Size;
            SizeSpecified = style.SizeSpecified;
        }

        public override bool IsEmpty() => ColourType.Default.Equals(Colour) && Size == DEFAULT_SIZE;

        public override bool IsTransparent() => (Colour.IsTransparent() && LineColour.IsTransparent()) ||
                                                Size <= 0f;
        PointStyle IHasPoint.PointStyle => this;

        protected override Style OnPostDeserialize()
        {
            if (Colour == null) Colour = ColourType.Default;
            Colour?.PostDeserialize();
            LineColour?.PostDeserialize();
            return base.OnPostDeserialize();
        }
        protected override void OnPostSerialize()
        {
            if (Colour == null) Colour = ColourType.Default;
            Colour?.PostDeserialize();
            LineColour?.PostDeserialize();
            base.OnPostSerialize();
        }

        protected override Style OnPreSerialize()
        {
            if (Colour != null && Colour == ColourType.Default) Colour = null;
            SizeSpecified = Size != DEFAULT_SIZE;
            return base.OnPreSerialize();
        }

        object ICloneable.Clone() => Clone();
        public PointStyle Clone() => this.Clone<PointStyle>();
     
    }
}
