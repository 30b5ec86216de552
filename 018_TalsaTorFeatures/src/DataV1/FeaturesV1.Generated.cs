namespace TalsaTor.Features.DataV1
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Features")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Features", IsNullable=true)]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class FeaturesData : PrideLix.Utility.Serializable<FeaturesData>, TalsaTor.Interfaces.IMetaData, TalsaTor.Interfaces.IHistory, TalsaTor.Interfaces.IIDBase, System.IEquatable<TalsaTor.Interfaces.IIDBase>, System.ComponentModel.INotifyPropertyChanged {
        
        private string refField;
        
        private TalsaTor.Data.FeaturesV1.FeatureCollection featuresField;
        
        private TalsaTor.Data.FieldCollection fieldsField;
        
        private TalsaTor.Geographic.Extents boundsField;
        
        [System.NonSerializedAttribute()]
        private System.Xml.XmlElement anyField;
        
        private System.Guid idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string sourceField;
        
        private string versionField;
        
        private string createdByField;
        
        private string modifiedByField;
        
        private System.DateTime createdField;
        
        private bool createdFieldSpecified;
        
        private System.DateTime modifiedField;
        
        private bool modifiedFieldSpecified;
        
        /// <remarks/>
        public FeaturesData() {
            this.Features = new TalsaTor.Data.FeaturesV1.FeatureCollection();
Created = System.DateTime.Now;
CreatedBy = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
Modified = System.DateTime.Now;
ModifiedBy = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
Fields = new Data.FieldCollection();
CreatedSpecified = true;
ModifiedSpecified = true;
        }

        /**************** DIRTY *********************/

        protected override FeaturesData OnPreSerialize()
        {
            base.OnPreSerialize();
            Features.PreSerialize();
            return this; 
        }

        protected override FeaturesData OnPostDeserialize()
        {
            if (this.Created == new System.DateTime(1, 1, 1, 0, 0, 0))
            {
                this.Created = System.DateTime.Now;
                this.CreatedBy = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            }
            if (this.Modified == new System.DateTime(1, 1, 1, 0, 0, 0))
            {
                this.Modified = System.DateTime.Now;
                this.ModifiedBy = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            }
            Features.PostDeserialize();
            return base.OnPostDeserialize();
        }

        // the On post serialize
        protected override void OnPostSerialize()
        {
            base.OnPostSerialize();
            if (Features == null) Features = new TalsaTor.Data.FeaturesV1.FeatureCollection();
            else Features.PostSerialize();
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsDirty { get; set; }

        // Sets up the namespaces
        protected override System.Xml.Serialization.XmlSerializerNamespaces Namespaces
        {
            get
            {
                var rVal = new System.Xml.Serialization.XmlSerializerNamespaces();
                rVal.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
                rVal.Add("tng", "http://PrideLix.ca/TalsaTor/Geographic");
                rVal.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                rVal.Add("wsdl", "http://microsoft.com/wsdl/types");
                return rVal;
            }
        }

        /// <summary>
        /// Provides an override to the equals
        /// in case we need to implement it somewhere down the road
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(TalsaTor.Interfaces.IIDBase other) => TalsaTor.Data.MetaDataHelper.CompareIDBase(this, other);

        /**************** NOTIFY PROPERTY CHNAGED *********************/

        [field: System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // get the local handler in case another thread tries to 
            // use this between our null check and the raising of the event
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <remarks/>
        public string Ref {
            get {
                return this.refField;
            }
            set {
                this.refField = value;
                this.RaisePropertyChanged("Ref");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=false)]
        public TalsaTor.Data.FeaturesV1.FeatureCollection Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
                this.RaisePropertyChanged("Features");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=false)]
        public TalsaTor.Data.FieldCollection Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
                this.RaisePropertyChanged("Fields");
            }
        }
        
        /// <remarks/>
        public TalsaTor.Geographic.Extents Bounds {
            get {
                return this.boundsField;
            }
            set {
                this.boundsField = value;
                this.RaisePropertyChanged("Bounds");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
                this.RaisePropertyChanged("Any");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
                this.RaisePropertyChanged("Source");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
                this.RaisePropertyChanged("Version");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
                this.RaisePropertyChanged("CreatedBy");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ModifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                this.modifiedByField = value;
                this.RaisePropertyChanged("ModifiedBy");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
                this.RaisePropertyChanged("Created");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedSpecified {
            get {
                return this.createdFieldSpecified;
            }
            set {
                this.createdFieldSpecified = value;
                this.RaisePropertyChanged("CreatedSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
                this.RaisePropertyChanged("Modified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ModifiedSpecified {
            get {
                return this.modifiedFieldSpecified;
            }
            set {
                this.modifiedFieldSpecified = value;
                this.RaisePropertyChanged("ModifiedSpecified");
            }
        }
    }
}
