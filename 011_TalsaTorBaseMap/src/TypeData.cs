namespace TalsaTor.BaseMap
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using PrideLix.Utility;
    using TalsaTor.BaseMap.Objects;
    using TalsaTor.Data;
    using TalsaTor.Data.FeatureModel;
    using TalsaTor.Data.StyleModel;
    using TalsaTor.Interfaces;
    using TypeCode = TalsaTor.BaseMap.Objects.TypeCode;

    /// <summary>
    /// Maps the MP type codes of base map features to styles.
    /// </summary>
    [Serializable, XmlType(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/TypeData"), XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/TypeData")]
    public class TypeData
    {
        private Dictionary<(FeatureType, short), Style> m_styles = new Dictionary<(FeatureType, short), Style>();

        [XmlElement("Type")]
        public List<TypeCode> Types { get; set; } = new List<TypeCode>();

        /// <summary>
        /// Reads the type data file (the default type data when it does not exist) and builds its
        /// styles; null on failure.
        /// </summary>
        public static TypeData Load(string fileName, IStyleManager styleManager)
        {
            try
            {
                if (!File.Exists(fileName))
                    return Utility.Load(styleManager);
                var data = Serializer.DeserializeFromFile<TypeData>(fileName);
                data.CreateDictionaries(styleManager);
                return data;
            }
            catch (Exception ex)
            {
                Trace.TraceError("TypeData.Load: Error loading \"{0}\":\r\n{1}", fileName, ex);
                return null;
            }
        }

        /// <summary>
        /// Styles the features with the type data in the file.
        /// </summary>
        public static void ProcessItems(IEnumerable<SimpleFeature> features, string fileName, IStyleManager styleManager) => Load(fileName, styleManager)?.Process(features);

        /// <summary>
        /// Builds the style of each type: the style manager's style of that name, else one made from
        /// its colour and width.
        /// </summary>
        public void CreateDictionaries(IStyleManager styleManager)
        {
            m_styles = new Dictionary<(FeatureType, short), Style>();
            foreach (var type in Types)
                m_styles[(type.Kind, type.TypeInt)] = FindStyle(styleManager, type.Style) ?? MakeStyle(type);
        }

        /// <summary>
        /// Gives every feature the style of its kind and code; features of unknown types keep theirs.
        /// </summary>
        public void Process(IEnumerable<SimpleFeature> features)
        {
            foreach (var feature in features.Where(x => x != null))
                if (m_styles.TryGetValue((GetKind(feature), feature.Code), out var style))
                    feature.Style = style;
        }

        /// <summary>
        /// The type whose style has the style's name, or null.
        /// </summary>
        public TypeCode GetTypeCode(IStyle style) => style == null ? null : Types.FirstOrDefault(x => x.Style == style.Name);

        private static Style FindStyle(IStyleManager styleManager, string name)
        {
            if (styleManager == null || StringHelper.IsNullOrEmpty(name)) return null;
            try { return styleManager.FindStyle<Style>(name); }
            catch (Exception) { return null; }
        }

        private static Style MakeStyle(TypeCode type)
        {
            var colour = ColourType.FromName(type.Colour ?? "Black");
            switch (type.Kind)
            {
                case FeatureType.Point: return new PointStyle(colour, Math.Max(type.Width, 3)) { Name = type.Style };
                case FeatureType.Area: return new SolidFillStyle { Name = type.Style, Colour = colour };
                default: return new LineStyle { Name = type.Style, Colour = colour, Width = type.Width };
            }
        }

        private static FeatureType GetKind(SimpleFeature feature) =>
            feature is PointFeature ? FeatureType.Point : feature is PolygonFeature ? FeatureType.Area : FeatureType.Line;
    }
}
