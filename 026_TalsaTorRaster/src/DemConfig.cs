using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Raster {
    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PrideLix.ca/TalsaTor/DemConfig")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/DemConfig", IsNullable = false)]
    public class DemConfig : Serializable<DemConfig>, INotifyPropertyChanged {
        private OptionTypeCollection optionsField;

        private XmlElement anyField;

        public string Retrieve(string name) {
            var value = Options?.FirstOrDefault(x => string.Compare(x.Name, name, true) == 0);
            return value == null ? string.Empty : value.Value;
        }

        /// <remarks/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [XmlArrayItem("Option", typeof(OptionType), IsNullable = false)]
        public OptionTypeCollection Options {
            get {
                return this.optionsField;
            }
            set {
                this.optionsField = value;
                this.RaisePropertyChanged("Options");
            }
        }
        /// <remarks/>
        [XmlAnyElement()]
        public XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
                this.RaisePropertyChanged("Any");
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/DemConfig")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/DemConfig", IsNullable = true)]
    public class OptionType : INotifyPropertyChanged {
        private string nameField;

        private string valueField;

        /// <remarks/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
/// <remarks/>
        [XmlAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/DemConfig")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/DemConfig", IsNullable = true)]
    public class OptionsType : INotifyPropertyChanged {
        private OptionTypeCollection optionField;
        /// <remarks/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [XmlElement("Option")]
        public OptionTypeCollection Option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
                this.RaisePropertyChanged("Option");
            }
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/DemConfig")]
    public class OptionTypeCollection : List<OptionType> {
    }
}
