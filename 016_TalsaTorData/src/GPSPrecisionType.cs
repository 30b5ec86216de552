namespace TalsaTor.Data
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using TalsaTor.Geographic;

    #endregion

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    public class GPSPrecisionType : INotifyPropertyChanged
    {
        private FixType? fixField;
        private uint? satellitesField;
        private decimal? hdopField;
        private decimal? vdopField;
        private decimal? pdopField;

        public GPSPrecisionType()
        {
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        [XmlElement(IsNullable = true)]
        public FixType? Fix
        {
            get { return this.fixField; }
            set
            {
                this.fixField = value;
                this.RaisePropertyChanged("Fix");
            }
        }

        [XmlElement(IsNullable = true)]
        public uint? Satellites
        {
            get { return this.satellitesField; }
            set
            {
                this.satellitesField = value;
                this.RaisePropertyChanged("Satellites");
            }
        }

        [XmlElement(IsNullable = true)]
        public decimal? hdop
        {
            get { return this.hdopField; }
            set
            {
                this.hdopField = value;
                this.RaisePropertyChanged("hdop");
            }
        }

        [XmlElement(IsNullable = true)]
        public decimal? vdop
        {
            get { return this.vdopField; }
            set
            {
                this.vdopField = value;
                this.RaisePropertyChanged("vdop");
            }
        }

        [XmlElement(IsNullable = true)]
        public decimal? pdop
        {
            get { return this.pdopField; }
            set
            {
                this.pdopField = value;
                this.RaisePropertyChanged("pdop");
            }
        }
    }
}
