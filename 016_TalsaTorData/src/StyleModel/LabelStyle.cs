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
    [DebuggerDisplay("Name = {Name} ({Path}) Font = {Font.Family} {Font.Size}")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LabelStyle : Style, IHasFont, ICloneable, IHasLabel
    {
        private FontType fontField;
        private int priorityField;
        private bool priorityFieldSpecified;
        private OffsetType offsetField;
        private bool visibleField;
        private bool visibleFieldSpecified;
        private bool rotateField;
        private bool rotateFieldSpecified;
        private bool shadowField;
        private bool shadowFieldSpecified;

        [XmlElement(IsNullable = true)]
        public FontType Font
        {
            get { return fontField; }
            set { fontField = value; RaisePropertyChanged("Font"); }
        }

        public int Priority
        {
            get { return priorityField; }
            set { priorityField = value; RaisePropertyChanged("Priority"); }
        }
        [XmlIgnore]
        public bool PrioritySpecified
        {
            get { return priorityFieldSpecified; }
            set { priorityFieldSpecified = value; RaisePropertyChanged("PrioritySpecified"); }
        }
        [XmlElement(IsNullable = true)]
        public OffsetType Offset
        {
            get { return offsetField; }
            set { offsetField = value; RaisePropertyChanged("Offset"); }
        }

        [XmlAttribute()]
        public bool Visible
        {
            get { return visibleField; }
            set { visibleField = value; RaisePropertyChanged("Visible"); }
        }
        [XmlIgnore]
        public bool VisibleSpecified
        {
            get { return visibleFieldSpecified; }
            set { visibleFieldSpecified = value; RaisePropertyChanged("VisibleSpecified"); }
        }
        [XmlAttribute()]
        public bool Rotate
        {
            get { return rotateField; }
            set { rotateField = value; RaisePropertyChanged("Rotate"); }
        }

        [XmlIgnore]
        public bool RotateSpecified
        {
            get { return rotateFieldSpecified; }
            set { rotateFieldSpecified = value; RaisePropertyChanged("RotateSpecified"); }
        }
        [XmlAttribute()]
        public bool Shadow
        {
            get { return shadowField; }
            set { shadowField = value; RaisePropertyChanged("Shadow"); }
        }

        [XmlIgnore]
        public bool ShadowSpecified
        {
            get { return shadowFieldSpecified; }
            set { shadowFieldSpecified = value; RaisePropertyChanged("ShadowSpecified"); }
        }

        public const string Default_Name = "DEFAULT";
        public static LabelStyle Default = new LabelStyle() {Name = Default_Name};

        public LabelStyle()
        {
            Font = new FontType();
            Offset = new OffsetType();
            Visible = true;
        }

        public LabelStyle(LabelStyle label) : base(label)
        {
            Font = new FontType(label.Font);
            Offset = new OffsetType(label.Offset);
            Priority = label.Priority;
            PrioritySpecified = label.PrioritySpecified;
            Visible = label.Visible;
            VisibleSpecified = label.VisibleSpecified;
            Rotate = label.Rotate;
            RotateSpecified = label.RotateSpecified;
            Shadow = label.Shadow;
            ShadowSpecified = label.ShadowSpecified;
        }
        public LabelStyle(System.Drawing.Font font)
        {
            Font = new FontType(font);
            Visible = true;
        }
        public LabelStyle(FontType font, string name, OffsetType offset)
        {
            Name = name;
            Font = new FontType(font);
            Offset = new OffsetType(offset);
            Visible = true;
        }
        public LabelStyle(FontType font)
        {
            Font = new FontType(font);
            Visible = true;
        }

        protected override Style OnPostDeserialize()
        {
            if (Font == null) Font = new FontType();
            if (Offset == null) Offset = new OffsetType();
            Font?.PostDeserialize();
            return base.OnPostDeserialize();
        }
        protected override void OnPostSerialize()
        {
            if (Font == null) Font = new FontType();
            if (Offset == null) Offset = new OffsetType();
            Font?.PostDeserialize();
            base.OnPostSerialize();
        }
        protected override Style OnPreSerialize()
        {
            if (Font.IsDefault) Font = null;
            if (Offset != null && Offset.IsDefault) Offset = null;
            Font?.PreSerialize();
            PrioritySpecified = Priority != 0;
            return base.OnPreSerialize();
        }
        public bool IsDefault() => Name == Default_Name;
        public override bool IsEmpty() => Default.Font.Equals(Font) && Visible; 

        public override bool IsTransparent()
        {
            return !(IsVisible && Font != null && !Font.Colour.IsTransparent()) || Font.Size == 0;
        }
        public bool IsVisible => ((VisibleSpecified == false) || Visible);


        object ICloneable.Clone() => Clone();

        public LabelStyle Clone() => this.Clone<LabelStyle>();
    }
}
