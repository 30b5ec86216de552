namespace TalsaTor.Data
{
    #region Using Directives

    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    using PrideLix.Utility;

    using Size = System.Drawing.Size;

    #endregion

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("({Width},{Height})")]
    public class SizeType : Equatable<SizeType>, INotifyPropertyChanged
    {
        private int widthField;
        private int heightField;

        [field: System.NonSerialized]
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
        public int Width
        {
            get { return this.widthField; }
            set
            {
                this.widthField = value;
                this.RaisePropertyChanged("Width");
            }
        }

        [XmlAttribute]
        public int Height
        {
            get { return this.heightField; }
            set
            {
                this.heightField = value;
                this.RaisePropertyChanged("Height");
            }
        }

        public SizeType()
        {
        }

        public SizeType(Size size)
        {
            this.Width = size.Width;
            this.Height = size.Height;
        }

        public SizeType(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }

        public static implicit operator SizeType(Size size)
        {
            return new SizeType(size);
        }

        public static implicit operator Size(SizeType size)
        {
            return new Size(size.Width, size.Height);
        }

        public override bool Equals(SizeType other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            return Width == other.Width && Height == other.Height;
        }

        public override int GetHashCode()
        {
            return ((Size) this).GetHashCode();
        }
    }
}
