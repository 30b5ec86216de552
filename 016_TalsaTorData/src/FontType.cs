namespace TalsaTor.Data
{
    #region Using Directives

    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    using PrideLix.Utility;

    using FontStyle = System.Drawing.FontStyle;
    using SysColor = System.Drawing.Color;

    #endregion
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [DebuggerDisplay("{Name}, {Size}, {Colour} ")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FontType : Equatable<FontType>, INotifyPropertyChanged
    {
        public static float DefaultSize = 12.0f;
        public static string DefaultName = "Tahoma";

        private ColourType colourField;
        private string nameField;
        private float sizeField;
        private string styleField;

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

        public ColourType Colour
        {
            get { return this.colourField; }
            set
            {
                this.colourField = value;
                this.RaisePropertyChanged("Colour");
            }
        }

        [XmlAttribute]
        public string Name
        {
            get { return this.nameField; }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }

        [XmlAttribute]
        public float Size
        {
            get { return this.sizeField; }
            set
            {
                this.sizeField = value;
                this.RaisePropertyChanged("Size");
            }
        }

        [XmlAttribute]
        public string Style
        {
            get { return this.styleField; }
            set
            {
                this.styleField = value;
                this.RaisePropertyChanged("Style");
            }
        }

        public FontType()
        {
            Name = DefaultName;
            Size = DefaultSize;
            Colour = ColourType.Default;
        }

        public FontType(string name, float size, FontStyle style, SysColor color)
        {
            this.Name = name;
            this.Size = size;
            this.Colour = new ColourType().FromSystemColor(color);
            this.Style = style.ToString();
        }

        public FontType(string name, float size, string style, ColourType color)
        {
            this.Name = name;
            this.Size = size;
            this.Style = style;
            this.Colour = color;
        }

        public FontType(FontType font)
        {
            Name = font.Name;
            Size = font.Size;
            Style = font.Style;
            Colour = font.Colour;
        }

        public FontType(System.Drawing.Font font)
        {
            Name = font.FontFamily.Name;
            Size = font.SizeInPoints;
            Style = font.Style.ToString();
            Colour = ColourType.Default;
        }

        public bool IsDefault
        {
            get { return this.Name == DefaultName && this.Size == 12 && this.Colour == ColourType.Default; }
        }

        #region Helpers

        internal void PostDeserialize()
        {
            if (this.Colour == null)
                this.Colour = Colours.Default;
            if (this.Colour != null)
                Colour.PostDeserialize();
        }

        internal void PreSerialize()
        {
            if (this.Colour == null)
                return;

            if (this.Colour == Colours.Default)
                this.Colour = null;
        }

        #endregion Helpers

        public override bool Equals(FontType other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            return Colour == other.Colour && Name == other.Name && Size == other.Size && Style == other.Style;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
