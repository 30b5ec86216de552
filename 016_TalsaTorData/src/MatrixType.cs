namespace TalsaTor.Data
{
	#region Using Directives

	using System;
	using System.ComponentModel;
	using System.Drawing.Drawing2D;
	using System.Xml.Serialization;

	using TalsaTor.Geometry;

	#endregion

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    public class MatrixType : INotifyPropertyChanged
    {
        private double aField;
        private double bField;
        private double cField;
        private double dField;
        private double eField;
        private double fField;
        private double gField;
        private double hField;
        private double iField;

        public MatrixType()
        {
        }

        public MatrixType(MatrixType other)
        {
            this.A = other.A;
            this.B = other.B;
            this.C = other.C;
            this.D = other.D;
            this.E = other.E;
            this.F = other.F;
            this.G = other.G;
            this.H = other.H;
            this.I = other.I;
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

        [XmlAttribute]
        public double A
        {
            get { return this.aField; }
            set
            {
                this.aField = value;
                this.RaisePropertyChanged("A");
            }
        }

        [XmlAttribute]
        public double B
        {
            get { return this.bField; }
            set
            {
                this.bField = value;
                this.RaisePropertyChanged("B");
            }
        }

        [XmlAttribute]
        public double C
        {
            get { return this.cField; }
            set
            {
                this.cField = value;
                this.RaisePropertyChanged("C");
            }
        }

        [XmlAttribute]
        public double D
        {
            get { return this.dField; }
            set
            {
                this.dField = value;
                this.RaisePropertyChanged("D");
            }
        }

        [XmlAttribute]
        public double E
        {
            get { return this.eField; }
            set
            {
                this.eField = value;
                this.RaisePropertyChanged("E");
            }
        }

        [XmlAttribute]
        public double F
        {
            get { return this.fField; }
            set
            {
                this.fField = value;
                this.RaisePropertyChanged("F");
            }
        }

        [XmlAttribute]
        public double G
        {
            get { return this.gField; }
            set
            {
                this.gField = value;
                this.RaisePropertyChanged("G");
            }
        }

        [XmlAttribute]
        public double H
        {
            get { return this.hField; }
            set
            {
                this.hField = value;
                this.RaisePropertyChanged("H");
            }
        }

        [XmlAttribute]
        public double I
        {
            get { return this.iField; }
            set
            {
                this.iField = value;
                this.RaisePropertyChanged("I");
            }
        }
    }
}
