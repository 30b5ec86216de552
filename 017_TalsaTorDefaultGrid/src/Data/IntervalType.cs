#pragma warning disable 1591

namespace TalsaTor.DefaultGrid.Data {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml;
    using System.Xml.Serialization;
    using TalsaTor.Data;
    using TalsaTor.Data.StyleModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable=true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class IntervalType : INotifyPropertyChanged {
        
        private LineStyle lineField;
        
        private LabelStyle labelField;
        
        [NonSerialized]
        private System.Xml.XmlElement anyField;

        private bool labeledField;
        
        private float sizeField;
        
        private bool enabledField;

        private bool enabledFieldSpecified;
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null)) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <remarks/>
        public LineStyle Line {
            get {
                return this.lineField;
            }
            set {
                this.lineField = value;
                RaisePropertyChanged("Line");
            }
        }
        
        /// <remarks/>
        public LabelStyle Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
                RaisePropertyChanged("Label");
            }
        }
        
        /// <remarks/>
        [XmlAnyElement()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
                RaisePropertyChanged("Any");
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public bool Labeled {
            get {
                return this.labeledField;
            }
            set {
                this.labeledField = value;
                RaisePropertyChanged("Labeled");
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public float Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
                RaisePropertyChanged("Size");
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
                RaisePropertyChanged("Enabled");
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
                RaisePropertyChanged("EnabledSpecified");
            }
        }

        public IntervalType() {
            Size = 10;
            Line = new LineStyle();
            Label = new LabelStyle();
            Labeled = true;
            Enabled = true;
        }
        
        public IntervalType(float size) : this() { Size = size; }

        [XmlIgnore]
        public bool EnabledSet {
            get => Enabled;
            set {
                Enabled = value;
                EnabledSpecified = true;
            }
        }
        [XmlIgnore]
        public Color LineColor {
            get => Line.Colour.ToColor();
            set => Line.Colour = ColourType.FromColor(value);
        }

        internal void PreSerialize() {
            if (Label == LabelStyle.Default) Label = null;
            Label?.PreSerialize();
            Line?.PreSerialize();
        }

        internal void PostDeserialize() {
            Label?.PostDeserialize();
            Line?.PostDeserialize();
        }
    }
}
