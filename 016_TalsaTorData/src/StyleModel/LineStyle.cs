using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using TalsaTor.Data.Interfaces;
using TalsaTor.Interfaces;

using Data = TalsaTor.Data;

namespace TalsaTor.Data.StyleModel
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Style")]
    [XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Style", IsNullable=true)]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class LineStyle : Style, IHasStroke, System.ICloneable {
        
        private ColourType colourField;
        
        private System.Nullable<UnitsType> unitsField;
        
        private bool unitsFieldSpecified;
        
        private System.Nullable<LineCapType> capField;
        
        private bool capFieldSpecified;
        
        private System.Nullable<LineJoinType> joinField;
        
        private bool joinFieldSpecified;
        
        private int priorityField;
        
        private bool priorityFieldSpecified;
        
        private float[] dashPatternField;
        
        private System.Nullable<LineCapType> dashCapField;
        
        private bool dashCapFieldSpecified;
        
        private float widthField;
        
        private bool widthFieldSpecified;
        
        private LineType typeField;
        
        private bool typeFieldSpecified;

        /// <exclude/>
        protected const float DEFAULT_WIDTH = 1.0f;

        /// <remarks/>
        [XmlElementAttribute(IsNullable=true)]
        public ColourType Colour {
            get {
                return colourField;
            }
            set {
                colourField = value;
                RaisePropertyChanged("Colour");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<UnitsType> Units {
            get {
                return unitsField;
            }
            set {
                unitsField = value;
                RaisePropertyChanged("Units");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool UnitsSpecified {
            get {
                return unitsFieldSpecified;
            }
            set {
                unitsFieldSpecified = value;
                RaisePropertyChanged("UnitsSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<LineCapType> Cap {
            get {
                return capField;
            }
            set {
                capField = value;
                RaisePropertyChanged("Cap");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool CapSpecified {
            get {
                return capFieldSpecified;
            }
            set {
                capFieldSpecified = value;
                RaisePropertyChanged("CapSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<LineJoinType> Join {
            get {
                return joinField;
            }
            set {
                joinField = value;
                RaisePropertyChanged("Join");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool JoinSpecified {
            get {
                return joinFieldSpecified;
            }
            set {
                joinFieldSpecified = value;
                RaisePropertyChanged("JoinSpecified");
            }
        }
        
        /// <remarks/>
        public int Priority {
            get {
                return priorityField;
            }
            set {
                priorityField = value;
                RaisePropertyChanged("Priority");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool PrioritySpecified {
            get {
                return priorityFieldSpecified;
            }
            set {
                priorityFieldSpecified = value;
                RaisePropertyChanged("PrioritySpecified");
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("Entry", IsNullable=false)]
        public float[] DashPattern {
            get {
                return dashPatternField;
            }
            set {
                dashPatternField = value;
                RaisePropertyChanged("DashPattern");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(IsNullable=true)]
        public System.Nullable<LineCapType> DashCap {
            get {
                return dashCapField;
            }
            set {
                dashCapField = value;
                RaisePropertyChanged("DashCap");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool DashCapSpecified {
            get {
                return dashCapFieldSpecified;
            }
            set {
                dashCapFieldSpecified = value;
                RaisePropertyChanged("DashCapSpecified");
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public float Width {
            get {
                return widthField;
            }
            set {
                widthField = value;
                RaisePropertyChanged("Width");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool WidthSpecified {
            get {
                return widthFieldSpecified;
            }
            set {
                widthFieldSpecified = value;
                RaisePropertyChanged("WidthSpecified");
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public LineType Type {
            get {
                return typeField;
            }
            set {
                typeField = value;
                RaisePropertyChanged("Type");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool TypeSpecified {
            get {
                return typeFieldSpecified;
            }
            set {
                typeFieldSpecified = value;
                RaisePropertyChanged("TypeSpecified");
            }
        }
        
        public LineStyle() {
            this.Colour = ColourType.Default;
            this.Type = LineType.Solid;
            this.Width = DEFAULT_WIDTH;
        }
        
        public LineStyle(ColourType color) {
            this.Colour = color;
            this.Width = DEFAULT_WIDTH;
            this.WidthSpecified = true;
            this.Type = LineType.Solid;
        }
        
        public LineStyle(ColourType color, float width) {
            this.Colour = color;
            this.Width = width;
            this.WidthSpecified = true;
            this.Type = LineType.Solid;
            this.TypeSpecified = true;
        }
        
        public LineStyle(ColourType color, float width, LineType style) {
            this.Colour = color;
            this.Width = width;
            this.WidthSpecified = true;
            this.Type = style;
            this.TypeSpecified = true;
        }
        
        public LineStyle(LineStyle lineStyle) : base(lineStyle) {
            this.Colour = new ColourType(lineStyle.Colour);
            this.Type = lineStyle.Type;
            this.TypeSpecified = true;
            this.Width = lineStyle.Width;
            this.WidthSpecified = true;
            this.Join = lineStyle.Join;
            this.JoinSpecified = lineStyle.JoinSpecified;
            this.Cap = lineStyle.Cap;
            this.CapSpecified = lineStyle.CapSpecified;
            this.Units = lineStyle.Units;
            this.UnitsSpecified = lineStyle.UnitsSpecified;
            this.Priority = lineStyle.Priority;
            this.PrioritySpecified = lineStyle.PrioritySpecified;
            this.DashPattern = (float[])lineStyle.DashPattern?.Clone();
            this.DashCap = lineStyle.DashCap;
            this.DashCapSpecified = lineStyle.DashCapSpecified;
        }

        LineStyle IHasStroke.LineStyle => this;

        public override bool IsTransparent() => Colour.IsTransparent() || Width <= 0.0f;
        
        public override bool IsEmpty() => ColourType.Default.Equals(Colour) && Type == LineType.Solid && Width == DEFAULT_WIDTH;
        
        protected override Style OnPostDeserialize() {
            if(Colour == null) Colour = ColourType.Default;
            Colour?.PostDeserialize();
            return base.OnPostDeserialize();
        }

        protected override void OnPostSerialize() {
            if (Colour == null) Colour = ColourType.Default;
            Colour?.PostDeserialize();
            base.OnPostSerialize();
        }

        protected override Style OnPreSerialize() {
            if(Colour == ColourType.Default) Colour = null;
            WidthSpecified = Width != 1.0f;
            UnitsSpecified = Units.HasValue;
            CapSpecified = Cap.HasValue;
            JoinSpecified = Join.HasValue;
            PrioritySpecified = Priority != 0;
            return base.OnPreSerialize();
        }

        object ICloneable.Clone() => Clone();
        public LineStyle Clone() => this.Clone<LineStyle>();

        [XmlIgnore]
        [Obsolete("Line closed attribute has been removed, only polygons render as closed")]
        public bool Closed { get; set; }

        [XmlIgnore]
        [Obsolete("Line closed attribute has been removed, only polygons render as closed")]
        public bool ClosedSpecified { get; set; }
    }
}
