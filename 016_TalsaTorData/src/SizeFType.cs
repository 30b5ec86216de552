namespace TalsaTor.Data
{
    #region Using Directives

    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    using PrideLix.Utility;

    using SizeF = System.Drawing.SizeF;

    #endregion

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("({Width},{Height})")]
    public class SizeFType : Equatable<SizeFType>, INotifyPropertyChanged
    {
        private float widthField;
        private float heightField;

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
        public float Width
        {
            get { return this.widthField; }
            set
            {
                this.widthField = value;
                this.RaisePropertyChanged("Width");
            }
        }

        [XmlAttribute]
        public float Height
        {
            get { return this.heightField; }
            set
            {
                this.heightField = value;
                this.RaisePropertyChanged("Height");
            }
        }

        public SizeFType()
        {
        }

        public SizeFType(System.Drawing.Size size)
        {
            this.Width = size.Width;
            this.Height = size.Height;
        }

        public SizeFType(System.Drawing.SizeF size)
        {
            this.Width = size.Width;
            this.Height = size.Height;
        }

        public SizeFType(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }

        public SizeFType(float width, float height)
        {
            this.Width = width;
            this.Height = height;
        }
        
        public static implicit operator SizeFType(System.Drawing.SizeF size)
        {
            return new SizeFType(size);
        }

        public static implicit operator System.Drawing.SizeF(SizeFType size)
        {
            return new System.Drawing.SizeF(size.Width, size.Height);
        }

        public override bool Equals(SizeFType other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            return Width == other.Width &&
                    Height == other.Height;
        }

        public override int GetHashCode()
        {
            return ((System.Drawing.SizeF) this).GetHashCode();
        }
    }
}
