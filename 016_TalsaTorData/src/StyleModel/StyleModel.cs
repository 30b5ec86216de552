using System;
using System.ComponentModel;
using System.Drawing;
using PrideLix.Utility;
using TalsaTor.Data.Interfaces;

namespace TalsaTor.Data.StyleModel
{
    /// <summary>
    /// Represents a style for filling vector and text features with colour, texture and hatch fills
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinearGradientFillStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TextureFillStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SolidFillStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HatchFillStyle))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class FillStyle : Style, IHasFill, ICloneable
    {

        private int priorityField;

        private bool priorityFieldSpecified;

        public FillStyle()
        {
        }
        /// <summary>
        /// public copy constructor
        /// </summary>
        /// <param name="style"></param>
        public FillStyle(FillStyle style) : base(style)
        {
            Priority = style.Priority;
            PrioritySpecified = style.PrioritySpecified;
        }

        FillStyle IHasFill.FillStyle { get => this; }

        protected override Style OnPostDeserialize()
        {
            return base.OnPostDeserialize();

        }

        protected override Style OnPreSerialize()
        {
            PrioritySpecified = Priority != 0;
            return base.OnPreSerialize();
        }

        protected override void OnPostSerialize()
        {
            base.OnPostSerialize();
        }

        /// <summary>
        /// deep clone this object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        object ICloneable.Clone()
        {
            return Clone();
        }
        public new FillStyle Clone() { return this.Clone<FillStyle>(); }

        public int Priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                this.priorityField = value;
                RaisePropertyChanged("Priority");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrioritySpecified
        {
            get
            {
                return this.priorityFieldSpecified;
            }
            set
            {
                this.priorityFieldSpecified = value;
                RaisePropertyChanged("PrioritySpecified");
            }
        }
    }

    /// <summary>
    /// Represents a fill style of variable hatch with a background option
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HatchFillStyle : SolidFillStyle, IHasFill, ICloneable
    {

        private ColourType backgroundColorField;

        private HatchType? hatchField;

        public HatchFillStyle()
        {
            BackgroundColor = Colours.Gray;
        }
        public HatchFillStyle(ColourType color, ColourType background, HatchType hatch) : base(color)
        {
            BackgroundColor = background;
            Hatch = hatch;
        }
        public HatchFillStyle(HatchFillStyle style) : base(style)
        {
            BackgroundColor = style.BackgroundColor;
            Hatch = style.Hatch;
        }

        /// <summary>
        /// determines whether the style is empty
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool IsEmpty()
        {
            return base.IsEmpty() && BackgroundColor == Colours.Gray;
        }

        public override bool IsTransparent()
        {
            return base.IsTransparent() && BackgroundColor.IsTransparent();
        }
        /// <summary>
        /// processing required after deserialization
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        protected override Style OnPostDeserialize()
        {
            if (BackgroundColor == null) BackgroundColor = Colours.Gray;
            if (BackgroundColor != null) BackgroundColor.PostDeserialize();

            return base.OnPostDeserialize();

        }
        protected override void OnPostSerialize()
        {
            if (BackgroundColor == null) BackgroundColor = Colours.Gray;
            if (BackgroundColor != null) BackgroundColor.PostDeserialize();

            base.OnPostSerialize();
        }
        /// <summary>
        /// processing required before serialization
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        protected override Style OnPreSerialize()
        {
            if (BackgroundColor == Colours.Gray) BackgroundColor = null;
            return base.OnPreSerialize();
        }
        /// <summary>
        /// deep clone this object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        object ICloneable.Clone()
        {
            return Clone();
        }
        public new HatchFillStyle Clone() { return this.Clone<HatchFillStyle>(); }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public ColourType BackgroundColor
        {
            get
            {
                return this.backgroundColorField;
            }
            set
            {
                this.backgroundColorField = value;
                RaisePropertyChanged("BackgroundColor");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public HatchType? Hatch
        {
            get
            {
                return this.hatchField;
            }
            set
            {
                this.hatchField = value;
                RaisePropertyChanged("Hatch");
            }
        }
    }

    /// <summary>
    /// Represents a directional gradient of two colours
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LinearGradientFillStyle : FillStyle, IHasFill, ICloneable
    {

        private Point2F point1Field;

        private Point2F point2Field;

        private ColourType color1Field;

        private ColourType color2Field;
        public LinearGradientFillStyle() : base() { }
        public LinearGradientFillStyle(LinearGradientFillStyle style) : base(style)
        {
            Point1 = new Point2F(style.Point1);
            Point2 = new Point2F(style.Point2);
            Color1 = new ColourType(style.Color1);
            Color2 = new ColourType(style.Color2);
        }

        /// <summary>
        /// determines whether the style is empty
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool IsEmpty()
        {
            return Colours.Gray.Equals(Color1) && Colours.Gray.Equals(Color2);
        }
        public override bool IsTransparent()
        {
            return Color1.IsTransparent() && Color2.IsTransparent();
        }

        protected override Style OnPostDeserialize()
        {
            if (Color1 == null) Color1 = Colours.Gray; if (Color1 != null) Color1.PostDeserialize();
            if (Color2 == null) Color2 = Colours.Gray; if (Color2 != null) Color2.PostDeserialize();
            return base.OnPostDeserialize();
        }
        protected override void OnPostSerialize()
        {
            if (Color1 == null) Color1 = Colours.Gray; if (Color1 != null) Color1.PostDeserialize();
            if (Color2 == null) Color2 = Colours.Gray; if (Color2 != null) Color2.PostDeserialize();
            base.OnPostSerialize();
        }
        protected override Style OnPreSerialize()
        {
            return base.OnPreSerialize();
        }

        /// <summary>
        /// deep clone this object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        object ICloneable.Clone()
        {
            return Clone();
        }
        public new LinearGradientFillStyle Clone() { return this.Clone<LinearGradientFillStyle>(); }

        public Point2F Point1
        {
            get
            {
                return this.point1Field;
            }
            set
            {
                this.point1Field = value;
                RaisePropertyChanged("Point1");
            }
        }

        public Point2F Point2
        {
            get
            {
                return this.point2Field;
            }
            set
            {
                this.point2Field = value;
                RaisePropertyChanged("Point2");
            }
        }

        public ColourType Color1
        {
            get
            {
                return this.color1Field;
            }
            set
            {
                this.color1Field = value;
                RaisePropertyChanged("Color1");
            }
        }

        public ColourType Color2
        {
            get
            {
                return this.color2Field;
            }
            set
            {
                this.color2Field = value;
                RaisePropertyChanged("Color2");
            }
        }
    }

    /// <summary>
    /// Represents a simple solid colour style for vector and text features
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HatchFillStyle))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SolidFillStyle : FillStyle, IHasFill, ICloneable
    {
        private ColourType colourField;
        public SolidFillStyle() : base() { Colour = ColourType.Default; }
        public SolidFillStyle(ColourType color) : this()
        {
            Colour = color;
        }
        public SolidFillStyle(SolidFillStyle style) : base(style)
        {
            Colour = style.Colour;
        }

        /// <summary>
        /// determines whether the style is transparent (invisible)
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool IsTransparent()
        {
            return Colour.IsTransparent();
        }
        /// <summary>
        /// determines whether the style has no defining characteristics
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool IsEmpty()
        {
            return Colour == ColourType.Default;
        }

        protected override Style OnPostDeserialize()
        {
            if (Colour == null) Colour = ColourType.Default;
            if (Colour != null) Colour.PostDeserialize();
            return base.OnPostDeserialize();
        }
        protected override void OnPostSerialize()
        {
            if (Colour == null) Colour = ColourType.Default;
            if (Colour != null) Colour.PostDeserialize();
            base.OnPostSerialize();
        }

        protected override Style OnPreSerialize()
        {
            if (Colour == ColourType.Default) Colour = null;
            return base.OnPreSerialize();
        }

        /// <summary>
        /// deep clone this object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        object ICloneable.Clone()
        {
            return Clone();
        }
        public new SolidFillStyle Clone() { return this.Clone<SolidFillStyle>(); }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public ColourType Colour
        {
            get
            {
                return this.colourField;
            }
            set
            {
                this.colourField = value;
                RaisePropertyChanged("Colour");
            }
        }
    }

    /// <summary>
    /// Represents a fill with an optional tiled bitmap texture
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextureFillStyle : FillStyle, IHasFill, ICloneable
    {

        private ImageType imageField;

        private MatrixType transformField;

        private WrapModeType? wrapModeField;

        public TextureFillStyle()
        {
        }
        public TextureFillStyle(TextureFillStyle style) : base(style)
        {
            Image = new ImageType(style.Image);
            Transform = new MatrixType(style.Transform);
            WrapMode = style.WrapMode;
        }

        protected override Style OnPostDeserialize()
        {
            return base.OnPostDeserialize();
        }

        protected override void OnPostSerialize()
        {
            base.OnPostSerialize();
        }

        protected override Style OnPreSerialize()
        {
            return base.OnPreSerialize();
        }

        /// <summary>
        /// determines whether the style is empty
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool IsEmpty()
        {
            return Image == null && Transform == null;
        }

        /// <summary>
        /// deep clone this object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        object ICloneable.Clone()
        {
            return Clone();
        }
        public new TextureFillStyle Clone() { return this.Clone<TextureFillStyle>(); }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public ImageType Image
        {
            get
            {
                return this.imageField;
            }
            set
            {
                this.imageField = value;
                RaisePropertyChanged("Image");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public MatrixType Transform
        {
            get
            {
                return this.transformField;
            }
            set
            {
                this.transformField = value;
                RaisePropertyChanged("Transform");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public WrapModeType? WrapMode
        {
            get
            {
                return this.wrapModeField;
            }
            set
            {
                this.wrapModeField = value;
                RaisePropertyChanged("WrapMode");
            }
        }
    }

    /// <summary>
    /// Represents a font style for text labels
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FontPointStyle : PointStyle, ICloneable
    {

        private FontType fontField;

        private string characterField;

        public FontPointStyle() : base()
        {
            Font = new FontType();
            Character = "A";
        }

        /// <summary>
        /// instantiate with parameters
        /// </summary>
        /// <param name="color"></param>
        /// <param name="font"></param>
        /// <param name="character"></param>
        /// <remarks></remarks>
        public FontPointStyle(ColourType color, FontType font, char character)
            : base(color)
        {
            Font = font;
            Character = character.ToString();
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="other"></param>
        /// <remarks></remarks>
        public FontPointStyle(FontPointStyle other)
            : base(other)
        {
            Font = new FontType(other.Font);
            Character = other.Character;
        }

        /// <summary>
        /// determines whether the style is empty
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool IsEmpty()
        {
            return Font.IsDefault && Character == "A" && base.IsEmpty();
        }

        /// <summary>
        /// determines whether thin style is transparent
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool IsTransparent()
        {
            return Character == " " || Size <= 0;
        }
        protected override Style OnPostDeserialize()
        {
            if (Font == null) Font = new FontType();
            if (Font != null) Font.PostDeserialize();

            return base.OnPostDeserialize();

        }
        protected override void OnPostSerialize()
        {
            if (Font == null) Font = new FontType();
            if (Font != null) Font.PostDeserialize();

            base.OnPostSerialize();
        }
        protected override Style OnPreSerialize()
        {
            if (Font.IsDefault) Font = null;
            if (Font != null) Font.PreSerialize();
            return base.OnPreSerialize();
        }

        /// <summary>
        /// deep clone this object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        object ICloneable.Clone()
        {
            return Clone();
        }
        public new FontPointStyle Clone() { return this.Clone<FontPointStyle>(); }

        public FontType Font
        {
            get
            {
                return this.fontField;
            }
            set
            {
                this.fontField = value;
                RaisePropertyChanged("Font");
            }
        }

        public string Character
        {
            get
            {
                return this.characterField;
            }
            set
            {
                this.characterField = value;
                RaisePropertyChanged("Character");
            }
        }
    }
}
