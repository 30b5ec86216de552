#pragma warning disable 1591

namespace TalsaTor.DefaultGrid.Data {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    using TalsaTor.Core;
    using TalsaTor.Data;
    using TalsaTor.Geographic;
    using PrideLix.Utility;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
    [XmlRoot("GridSettings", Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable = false)]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridSettingsType : Serializable<GridSettingsType>, INotifyPropertyChanged, ICloneable, IDisposable {
        
        private OverlayTypeCollection overlaysField;
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null)) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        [XmlArrayItem("Overlay")]
        public OverlayTypeCollection Overlays {
            get {
                return this.overlaysField;
            }
            set {
                this.overlaysField = value;
                RaisePropertyChanged("Overlays");
            }
        }
        
        public GridSettingsType() {
            Overlays = new OverlayTypeCollection();
        }

        protected override XmlSerializerNamespaces Namespaces {
            get {
                var namespaces = new XmlSerializerNamespaces();
                namespaces.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
                namespaces.Add("tng", "http://PrideLix.ca/TalsaTor/Geographic");
                namespaces.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                namespaces.Add("tns", "http://PrideLix.ca/TalsaTor/Data/Style");
                return namespaces;
            }
        }

        protected override GridSettingsType OnPreSerialize() {
            if (Overlays != null && Overlays.Count == 0)
                Overlays = null;
            else {
                foreach (var overlay in Overlays) {
                    overlay.PropertyChanged -= Overlay_PropertyChanged;
                    overlay.PreSerialize();
                }
            }
            return base.OnPreSerialize();
        }

        protected override void OnPostSerialize() {
            base.OnPostSerialize();
            PostDeserialize();
        }

        protected override GridSettingsType OnPostDeserialize() {
            PostDeserialize();
            return base.OnPostDeserialize();
        }

        private void PostDeserialize() {
            if (Overlays == null)
                Overlays = new OverlayTypeCollection();

            foreach (var overlay in Overlays) {
                overlay.PostDeserialize();
                overlay.PropertyChanged += Overlay_PropertyChanged;
            }
        }

        private void Overlay_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            PropertyChanged?.Invoke(sender, e);
        }

        internal GridSettingsType CreateSettings() {
            Overlays.Clear();
            Overlays.Add(new UTMGridOverlayType());
            Overlays.Add(new GeographicGridOverlayType());
            Overlays.Add(new ScaleBarType());
            Overlays.Add(new CompassRoseType());         
            return this;
        }

        #region IDisposable Support
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                foreach (var overlay in Overlays)
                    overlay.Dispose();
            }
        }

        ~GridSettingsType() {
            Dispose(false);
        }
        #endregion
    }
}
