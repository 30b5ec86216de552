namespace TalsaTor.Reports
{

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsoft.example/TalsaTor/Reports/ReportsConfig")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://mapsoft.example/TalsaTor/Reports/ReportsConfig", IsNullable = false)]
    public partial class ReportsConfig : PrideLix.Utility.Serializable<ReportsConfig>, System.ComponentModel.INotifyPropertyChanged
    {

        private string reportsPathField;

        private string lastReportField;

        private string defaultPrinterField;

        private float resolutionField;

        private byte[] logoField;

        private string tempPathField;

        private System.Xml.XmlElement anyField;

        private bool saveReportConfigField;

        private bool saveReportConfigFieldSpecified;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public string ReportsPath
        {
            get { return this.reportsPathField; }
            set
            {
                this.reportsPathField = value;
                this.RaisePropertyChanged("ReportsPath");
            }
        }

        public string LastReport
        {
            get { return this.lastReportField; }
            set
            {
                this.lastReportField = value;
                this.RaisePropertyChanged("LastReport");
            }
        }

        public string DefaultPrinter
        {
            get { return this.defaultPrinterField; }
            set
            {
                this.defaultPrinterField = value;
                this.RaisePropertyChanged("DefaultPrinter");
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

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] Logo
        {
            get { return this.logoField; }
            set
            {
                this.logoField = value;
                this.RaisePropertyChanged("Logo");
            }
        }

        public string TempPath
        {
            get { return this.tempPathField; }
            set
            {
                this.tempPathField = value;
                this.RaisePropertyChanged("TempPath");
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
        public bool SaveReportConfig
        {
            get { return this.saveReportConfigField; }
            set
            {
                this.saveReportConfigField = value;
                this.RaisePropertyChanged("SaveReportConfig");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SaveReportConfigSpecified
        {
            get { return this.saveReportConfigFieldSpecified; }
            set
            {
                this.saveReportConfigFieldSpecified = value;
                this.RaisePropertyChanged("SaveReportConfigSpecified");
            }
        }
    }
}
