/*
 * Holds a colour as a text name plus an alpha, and keeps the name and the RGB channels in step.
 * Setting Name parses it into channels, and setting a channel rebuilds the name through ToName.
 * Names come from a lazily built table of opaque, non-system known colours keyed by ARGB, with
 * #RRGGBB as the fallback. Alpha is kept apart from the name and serialized as its own attribute,
 * so the same name can carry any alpha.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TalsaTor.Data
{
    /// <summary>
    /// A colour stored as a name (a known colour name, or #RRGGBB when it has none) and an alpha;
    /// R, G and B follow the name.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ColourType : IEquatable<ColourType>
    {
        private string m_name;
        /// <summary>
        /// m_a starts at 255 because field initializers run before each constructor body, so a
        /// colour is opaque unless an alpha is given.
        /// </summary>
        private byte m_r, m_g, m_b, m_a = 255;

        public ColourType() => Name = nameof(System.Drawing.Color.Black);

        public ColourType(string name) => Name = name;

        public ColourType(ColourType colour) : this(colour, colour.A) { }

        public ColourType(ColourType colour, int alpha)
        {
            // The name and channels are copied as they are, without reparsing, so a name that did
            // not parse carries over with its channels.
            m_name = colour.Name;
            m_r = colour.R; m_g = colour.G; m_b = colour.B;
            // Alpha is cast to byte, so values outside 0–255 wrap, e.g. 300 becomes 44.
            m_a = (byte)alpha;
        }

        /// <summary>
        /// Only the Color's RGB is used; the alpha argument replaces the Color's own alpha.
        /// </summary>
        public ColourType(Color color, int alpha) : this(color.R, color.G, color.B, alpha) { }

        public ColourType(int r, int g, int b, int a = 255)
        {
            m_r = (byte)r; m_g = (byte)g; m_b = (byte)b; m_a = (byte)a;
            // The name is rebuilt from RGB only, e.g. (255, 0, 0, 128) gives "Red" with A at 128.
            UpdateName();
        }

        /// <summary>Opaque black; a new instance on every call.</summary>
        public static ColourType Default => new ColourType(nameof(System.Drawing.Color.Black));

        /// <summary>A known colour name or #RRGGBB; setting it also sets R, G, B and A.</summary>
        [XmlAttribute]
        public string Name
        {
            get => m_name;
            set
            {
                m_name = value;
                var color = ParseColor(value);
                // Text that is neither hex nor a known colour is kept as the name, but the
                // channels stay as they were.
                if (color == null) return;
                // The parsed alpha is taken too, e.g. "Transparent" sets A to 0 and six-digit hex
                // sets it to 255.
                m_r = color.Value.R; m_g = color.Value.G; m_b = color.Value.B; m_a = color.Value.A;
            }
        }

        /// <summary>Written after Name, so on reading it overrides the alpha the name gave.</summary>
        [XmlAttribute, DefaultValue(typeof(byte), "255")]
        public byte A { get => m_a; set => m_a = value; }

        /// <summary>
        /// Changing a channel renames the colour; A has no such step because the name never encodes
        /// alpha.
        /// </summary>
        [XmlIgnore]
        public byte R { get => m_r; set { m_r = value; UpdateName(); } }

        [XmlIgnore]
        public byte G { get => m_g; set { m_g = value; UpdateName(); } }

        [XmlIgnore]
        public byte B { get => m_b; set { m_b = value; UpdateName(); } }

        /// <summary>
        /// Setting Color replaces all four channels, alpha included.
        /// </summary>
        [XmlIgnore]
        public Color Color { get => ToColor(); set => FromSystemColor(value); }

        [XmlIgnore]
        public bool IsTransparent => A == 0;

        public Color ToColor() => Color.FromArgb(A, R, G, B);

        /// <summary>KML order: alpha, blue, green, red from the high byte down.</summary>
        public uint ToAbgr() => (uint)A << 24 | (uint)B << 16 | (uint)G << 8 | R;

        public ColourType FromSystemColor(Color color)
        {
            m_r = color.R; m_g = color.G; m_b = color.B; m_a = color.A;
            UpdateName();
            return this;
        }

        /// <summary>Kept for the style classes; the name already set the channels.</summary>
        public void PostDeserialize() { }

        /// <summary>
        /// The Color's own alpha is kept.
        /// </summary>
        public static ColourType FromColor(Color color) => new ColourType(color, color.A);

        public static ColourType FromColor(Color color, int alpha) => new ColourType(color, alpha);

        public static ColourType FromName(string name) => new ColourType(name);

        /// <summary>
        /// The name sets the channels first, and then the given alpha replaces the one the name
        /// gave.
        /// </summary>
        public static ColourType FromName(string name, int alpha) => new ColourType(new ColourType(name), alpha);

        /// <summary>The known colour name of the colour, "Transparent" when alpha is 0, else #RRGGBB.</summary>
        public static string ToName(Color color)
        {
            // This check comes before the lookup because the table holds only opaque colours.
            if (color.A == 0) return nameof(System.Drawing.Color.Transparent);
            // Forcing alpha to FF makes the key match the table's entries, e.g. RGB (255, 0, 0)
            // looks up 0xFFFF0000 and gives "Red", while (18, 52, 86) has no name and gives
            // "#123456".
            var rgb = color.ToArgb() | unchecked((int)0xFF000000);
            return s_names.Value.TryGetValue(rgb, out var name) ? name : $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }

        /// <summary>Reads #RRGGBB or #AARRGGBB (the # is optional); null when the text is neither.</summary>
        public static Color? FromHexString(string text)
        {
            var hex = text?.Trim().TrimStart('#');
            if (hex == null || (hex.Length != 6 && hex.Length != 8) ||
                !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
                return null;
            // Six digits are RRGGBB, so full alpha is added: "336699" gives 0xFF336699. Eight
            // digits are read as AARRGGBB.
            if (hex.Length == 6) value |= 0xFF000000;
            return Color.FromArgb(unchecked((int)value));
        }

        private static Color? ParseColor(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            // Hex is tried before names.
            var hex = FromHexString(name);
            if (hex != null) return hex;
            var color = Color.FromName(name);
            // Color.FromName returns a colour that is not known for an unrecognised name, and that
            // case maps to null.
            return color.IsKnownColor ? color : (Color?)null;
        }

        /// <summary>
        /// Alpha is fixed at 255 here, so the name is never "Transparent" whatever A holds.
        /// </summary>
        private void UpdateName() => m_name = ToName(Color.FromArgb(255, m_r, m_g, m_b));

        /// <summary>
        /// The table is built once, on first use. Colours sharing a value are grouped, so the first
        /// name in KnownColor order wins.
        /// </summary>
        private static readonly Lazy<Dictionary<int, string>> s_names = new Lazy<Dictionary<int, string>>(() =>
            Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>()
                .Select(Color.FromKnownColor)
                .Where(c => !c.IsSystemColor && c.A == 255)
                .GroupBy(c => c.ToArgb())
                .ToDictionary(g => g.Key, g => g.First().Name));

        /// <summary>
        /// A null ColourType converts to Color.Empty.
        /// </summary>
        public static implicit operator Color(ColourType colour) => colour?.ToColor() ?? Color.Empty;

        public static implicit operator ColourType(Color color) => FromColor(color);

        /// <summary>
        /// Only the four channels are compared, not Name, so two colours with the same ARGB are
        /// equal whatever their names.
        /// </summary>
        public bool Equals(ColourType other) => !(other is null) && A == other.A && R == other.R && G == other.G && B == other.B;

        public override bool Equals(object obj) => Equals(obj as ColourType);

        public override int GetHashCode() => ToColor().ToArgb();

        public static bool operator ==(ColourType a, ColourType b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(ColourType a, ColourType b) => !(a == b);

        /// <summary>
        /// For example, "Red" when opaque and "Red (128)" at half alpha.
        /// </summary>
        public override string ToString() => A == 255 ? Name : $"{Name} ({A})";
    }
}
