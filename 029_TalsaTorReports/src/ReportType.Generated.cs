namespace TalsaTor.Reports
{

    [System.SerializableAttribute()]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://mapsoft.example/TalsaTor/Reports/ReportSchema")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://mapsoft.example/TalsaTor/Reports/ReportSchema", IsNullable = true)]
    public partial class ReportType : PrideLix.Utility.Serializable<ReportType>, System.ComponentModel.INotifyPropertyChanged
    {

        private string mapPathField;

        private byte[] mapBytesField;

        private byte[] logoBytesField;

        private float declinationValueField;

        private string uTMZoneField;

        private string projectionField;

        private string contourIntervalField;

        private string datumField;

        private int scaleValueField;

        private float resolutionField;

        private TalsaTor.Data.FieldCollection fieldsField;

        private TalsaTor.Geographic.Extents boundsField;

        private string templateField;

        private System.Xml.XmlElement anyField;

        private string mapNameField;

        private System.Guid mapIDField;

        private string reportNameField;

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

        private System.Xml.XmlAttribute[] anyAttrField;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public string MapPath
        {
            get { return this.mapPathField; }
            set
            {
                this.mapPathField = value;
                this.RaisePropertyChanged("MapPath");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] MapBytes
        {
            get { return this.mapBytesField; }
            set
            {
                this.mapBytesField = value;
                this.RaisePropertyChanged("MapBytes");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] LogoBytes
        {
            get { return this.logoBytesField; }
            set
            {
                this.logoBytesField = value;
                this.RaisePropertyChanged("LogoBytes");
            }
        }

        public float DeclinationValue
        {
            get { return this.declinationValueField; }
            set
            {
                this.declinationValueField = value;
                this.RaisePropertyChanged("DeclinationValue");
            }
        }

        public string UTMZone
        {
            get { return this.uTMZoneField; }
            set
            {
                this.uTMZoneField = value;
                this.RaisePropertyChanged("UTMZone");
            }
        }

        public string Projection
        {
            get { return this.projectionField; }
            set
            {
                this.projectionField = value;
                this.RaisePropertyChanged("Projection");
            }
        }

        public string ContourInterval
        {
            get { return this.contourIntervalField; }
            set
            {
                this.contourIntervalField = value;
                this.RaisePropertyChanged("ContourInterval");
            }
        }

        public string Datum
        {
            get { return this.datumField; }
            set
            {
                this.datumField = value;
                this.RaisePropertyChanged("Datum");
            }
        }

        public int ScaleValue
        {
            get { return this.scaleValueField; }
            set
            {
                this.scaleValueField = value;
                this.RaisePropertyChanged("ScaleValue");
            }
        }

        public float Resolution
        {
            get { return this.resolutionField; }
            set
            {
                this.resolutionField = value;
                this.RaisePropertyChanged("Resolution");
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://mapsoft.example/TalsaTor/Data", IsNullable = false)]
        public TalsaTor.Data.FieldCollection Fields
        {
            get { return this.fieldsField; }
            set
            {
                this.fieldsField = value;
                this.RaisePropertyChanged("Fields");
            }
        }

        public TalsaTor.Geographic.Extents Bounds
        {
            get { return this.boundsField; }
            set
            {
                this.boundsField = value;
                this.RaisePropertyChanged("Bounds");
            }
        }

        public string Template
        {
            get { return this.templateField; }
            set
            {
                this.templateField = value;
                this.RaisePropertyChanged("Template");
            }
        }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any
        {
            get { return this.anyField; }
            set
            {
                this.anyField = value;
                this.RaisePropertyChanged("Any");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MapName
        {
            get { return this.mapNameField; }
            set
            {
                this.mapNameField = value;
                this.RaisePropertyChanged("MapName");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid MapID
        {
            get { return this.mapIDField; }
            set
            {
                this.mapIDField = value;
                this.RaisePropertyChanged("MapID");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReportName
        {
            get { return this.reportNameField; }
            set
            {
                this.reportNameField = value;
                this.RaisePropertyChanged("ReportName");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ID
        {
            get { return this.idField; }
            set
            {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get { return this.nameField; }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description
        {
            get { return this.descriptionField; }
            set
            {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Source
        {
            get { return this.sourceField; }
            set
            {
                this.sourceField = value;
                this.RaisePropertyChanged("Source");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version
        {
            get { return this.versionField; }
            set
            {
                this.versionField = value;
                this.RaisePropertyChanged("Version");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CreatedBy
        {
            get { return this.createdByField; }
            set
            {
                this.createdByField = value;
                this.RaisePropertyChanged("CreatedBy");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ModifiedBy
        {
            get { return this.modifiedByField; }
            set
            {
                this.modifiedByField = value;
                this.RaisePropertyChanged("ModifiedBy");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Created
        {
            get { return this.createdField; }
            set
            {
                this.createdField = value;
                this.RaisePropertyChanged("Created");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedSpecified
        {
            get { return this.createdFieldSpecified; }
            set
            {
                this.createdFieldSpecified = value;
                this.RaisePropertyChanged("CreatedSpecified");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Modified
        {
            get { return this.modifiedField; }
            set
            {
                this.modifiedField = value;
                this.RaisePropertyChanged("Modified");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ModifiedSpecified
        {
            get { return this.modifiedFieldSpecified; }
            set
            {
                this.modifiedFieldSpecified = value;
                this.RaisePropertyChanged("ModifiedSpecified");
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr
        {
            get { return this.anyAttrField; }
            set
            {
                this.anyAttrField = value;
                this.RaisePropertyChanged("AnyAttr");
            }
        }
    }
}
