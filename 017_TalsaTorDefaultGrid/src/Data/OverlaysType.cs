#pragma warning disable 1591

namespace TalsaTor.DefaultGrid.Data {
    using PrideLix.Utility;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable=true)]
    public class OverlaysType : INotifyPropertyChanged {
        
        private OverlayTypeCollection overlayField;
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null)) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [XmlElement("Overlay", IsNullable=true)]
        public OverlayTypeCollection Overlay {
            get {
                return this.overlayField;
            }
            set {
                this.overlayField = value;
                RaisePropertyChanged("Overlay");
            }
        }
    }
}
