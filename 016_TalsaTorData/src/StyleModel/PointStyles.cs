/*
 * Point styles that draw a point from a picture or outline. IconPointStyle holds an image, offset
 * and scale, and SpritePointStyle builds on it to pick one cell of a strip by Index. XPMPointStyle
 * keeps an XPM image as text lines and turns it into PNG bytes when asked. ShapePointStyle keeps
 * an outline as a list of points with a border colour. Each class decides emptiness from its own
 * data and offers a typed Clone alongside ICloneable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Data.StyleModel
{
    /// <summary>
    /// A point drawn as an image, placed by Offset and scaled by Scale.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [XmlInclude(typeof(SpritePointStyle))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class IconPointStyle : PointStyle, ICloneable
    {
        private ImageType iconField;
        private OffsetType offsetField;
        /// <summary>
        /// Starts at 1, the same value DefaultValue declares below.
        /// </summary>
        private float scaleField = 1;

        public IconPointStyle() => Icon = new ImageType();

        public IconPointStyle(Image image) => Icon = new ImageType(image, true);
        public IconPointStyle(ImageType icon) => Icon = icon;

        public IconPointStyle(IconPointStyle other) : base(other)
        {
            // Icon is cloned and Offset is rebuilt through its copy constructor; a null in the
            // source stays null.
            Icon = other.Icon?.Clone();
            Offset = other.Offset == null ? null : new OffsetType(other.Offset);
            Scale = other.Scale;
        }

        public ImageType Icon { get => iconField; set { iconField = value; RaisePropertyChanged("Icon"); } }

        public OffsetType Offset { get => offsetField; set { offsetField = value; RaisePropertyChanged("Offset"); } }

        /// <summary>
        /// Because of DefaultValue, the serializer omits Scale when it is 1, and the field's
        /// starting value restores 1 on reading.
        /// </summary>
        [XmlAttribute, DefaultValue(1f)]
        public float Scale { get => scaleField; set { scaleField = value; RaisePropertyChanged("Scale"); } }

        /// <summary>Scale, or 1 when it is not positive</summary>
        public float GetScale() => Scale > 0 ? Scale : 1;

        /// <summary>
        /// An icon counts as set when it has image data, a URI or a name; any one of these is
        /// enough.
        /// </summary>
        public override bool IsEmpty() => Icon == null || (Icon.Data == null && Icon.Uri.IsNullOrEmpty() && Icon.Name.IsNullOrEmpty());

        public override bool IsTransparent() => IsEmpty();

        object ICloneable.Clone() => Clone();
        public new IconPointStyle Clone() => this.Clone<IconPointStyle>();
    }

    /// <summary>
    /// A point drawn as one square cell, number Index from the left, of a strip of images.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SpritePointStyle : IconPointStyle, ICloneable
    {
        private int indexField;

        public SpritePointStyle() { }

        public SpritePointStyle(SpritePointStyle other) : base(other) => Index = other.Index;

        [XmlAttribute]
        public int Index { get => indexField; set { indexField = value; RaisePropertyChanged("Index"); } }

        object ICloneable.Clone() => Clone();
        public new SpritePointStyle Clone() => this.Clone<SpritePointStyle>();
    }

    /// <summary>
    /// A point drawn from an XPM image: Data holds the XPM strings (values, colours, pixel rows).
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class XPMPointStyle : PointStyle, ICloneable
    {
        private string[] dataField;

        [XmlArrayItem("Line", IsNullable = false)]
        public string[] Data { get => dataField; set { dataField = value; RaisePropertyChanged("Data"); } }

        public override bool IsEmpty() => Data == null || Data.Length == 0;

        /// <summary>The image as PNG bytes; "None" colours are transparent</summary>
        public byte[] GetBytes()
        {
            if (IsEmpty()) return null;
            // Data[0] is the header: width, height, number of colours and characters per pixel,
            // separated by spaces or tabs; a value that is not an integer makes int.Parse throw.
            var values = Data[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            int width = values[0], height = values[1], colours = values[2], cpp = values[3];
            var palette = new Dictionary<string, Color>();
            for (int i = 1; i <= colours; i++)
            {
                var line = Data[i];
                // Each colour line starts with a key of cpp characters. The value is the token
                // after "c"; with no "c" token, IndexOf gives -1 and the first token is used.
                var spec = line.Substring(cpp).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                var value = spec[Array.IndexOf(spec, "c") + 1];
                // Hex text is tried first and a colour name is the fallback; a repeated key keeps
                // the later line's colour.
                palette[line.Substring(0, cpp)] = value.Equals("None", StringComparison.OrdinalIgnoreCase)
                    ? Color.Transparent
                    : ColourType.FromHexString(value) ?? Color.FromName(value);
            }
            using (var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            using (var stream = new MemoryStream())
            {
                // Pixel rows follow the colour lines, so row y is Data[colours + 1 + y], and pixel
                // x is the cpp characters from x × cpp: with cpp 2, x = 3 reads characters 6 and
                // 7. A key missing from the palette throws.
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        bitmap.SetPixel(x, y, palette[Data[colours + 1 + y].Substring(x * cpp, cpp)]);
                bitmap.Save(stream, ImageFormat.Png);
                // The bitmap and the stream are disposed after the PNG bytes are copied out.
                return stream.ToArray();
            }
        }

        object ICloneable.Clone() => Clone();
        public new XPMPointStyle Clone() => this.Clone<XPMPointStyle>();
    }

    /// <summary>
    /// A point drawn as a filled outline: Points are vertices in units of Size around the point,
    /// Colour fills it and Border outlines it.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ShapePointStyle : PointStyle, ICloneable
    {
        /// <summary>
        /// Starts as an empty list, so a new shape style is empty until points are added.
        /// </summary>
        private List<PointF> pointsField = new List<PointF>();
        private ColourType borderField;

        [XmlArrayItem("Point")]
        public List<PointF> Points { get => pointsField; set { pointsField = value; RaisePropertyChanged("Points"); } }

        /// <summary>
        /// IsNullable makes a null border serialize as a nil element instead of being left out.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public ColourType Border { get => borderField; set { borderField = value; RaisePropertyChanged("Border"); } }

        public override bool IsEmpty() => Points == null || Points.Count == 0;

        object ICloneable.Clone() => Clone();
        public new ShapePointStyle Clone() => this.Clone<ShapePointStyle>();
    }
}
