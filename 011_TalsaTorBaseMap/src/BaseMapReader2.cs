using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.BaseMap.Objects;
using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.Interfaces;
using TalsaTor.Geographic;

namespace TalsaTor.BaseMap
{
    #region public class BaseMapReader2...
    /// <summary>
    /// Base Map file reader 2.
    /// </summary>
    public class BaseMapReader2
    {
        #region public enum TypeFilter...
        /// <summary>
        /// Each type has its own bit; All is Point|Line|Poly.
        /// </summary>
        [Flags]
        public enum TypeFilter
        {
            None = 0,
            Point = 1,
            Line = 2,
            Poly = 4,
            All = 7
        }
        #endregion

        #region Instance members...
        private readonly TypeFilter m_filter;
        #endregion
        #region Constructors...
        public BaseMapReader2()
        {
            // None means no feature types are removed after reading.
            m_filter = TypeFilter.None;
        }
        /// <param name="filter">Type filter to apply</param>
        public BaseMapReader2(TypeFilter filter)
        {
            m_filter = filter;
        }
        #endregion
        #region Tokens...
        public const string INDEX_MAP_TOKEN = @"~[0x1d]";
        private const string SEPARATOR_TOKEN1 = @"~[0x1b2b]";
        private const string SEPARATOR_TOKEN2 = @"~[0x1b2c]";
        private const string SEPARATOR_TOKEN2a = "~[0x1c]";
        private const string SEPARATOR_TOKEN3 = @"~[0x1e]";
        private const string INTERSTATE_SYMBOL1 = @"~[0x2a]";
        private const string INTERSTATE_SYMBOL2 = @"~[0x01]";
        private const string USHIGHWAY_SYMBOL1 = @"~[0x2b]";
        private const string USHIGHWAY_SYMBOL2 = @"~[0x02]";
        private const string USHIGHWAY_SYMBOL3 = @"~[0x2c]";
        private const string USHIGHWAY_SYMBOL4 = @"~[0x03]";
        private const string HIGHWAY_TOKEN1 = @"~[0x2d]";
        private const string HIGHWAY_TOKEN2 = @"~[0x04]";
        private const string MAINROAD_TOKEN1 = @"~[0x2e]";
        private const string MAINROAD_TOKEN2 = @"~[0x05]";
        private const string SMALLROAD_TOKEN1 = @"~[0x2f]";
        private const string SMALLROAD_TOKEN2 = @"~[0x06]";
        private const string ELEVATION_TOKEN = @"~[0x1f]";
        private const string LOWERCASE_TOKEN = "~[0x1b]";
        #endregion


        #region Public methods...
        /// <summary>
        /// Read the specified base map file.
        /// </summary>
        /// <param name="fileName">Name of the file to be read.</param>
        /// <returns>Base map object READ from the file.</returns>
        public static SimpleFeatureList Read(string fileName)
        {
            return Read(fileName, TypeFilter.None);
        }
        /// <summary>
        /// Read the specified base map file.
        /// </summary>
        /// <param name="fileName">Name of the file to be read.</param>
        /// <param name="filter">Filter the items on read.</param>
        /// <returns>Base map object READ from the file.</returns>
        public static SimpleFeatureList Read(string fileName, TypeFilter filter)
        {
            try
            {
                var extension = Path.GetExtension(fileName).ToLower();
                // Any extension ending in "mp" takes the text path; every other extension,
                // including the saved basemap one, goes to the binary deserializer.
                bool mp = extension.EndsWith("mp");

                return mp ? new BaseMapReader2(filter).ReadFile(fileName) : BinaryFeatureSerializer2.Deserialize(fileName);
            }
            catch (Exception e)
            {
                // Failures are traced and turned into a null result, so every caller must handle
                // null.
                Trace.TraceError("BaseMapFileReader2.Read: Error loading file {0}:\r\n{1}", fileName, e);
                return null;
            }
        }
        /// <summary>
        /// Write the specified feature group to the given file.
        /// </summary>
        /// <param name="features">FeatureList to save</param>
        /// <param name="fileName">Name of the file to be written.</param>
        public static void Save(SimpleFeatureList features, string fileName)
        {
            try
            {
                // Saving always writes the binary format, never the text format, even for a file
                // first read as text.
                BinaryFeatureSerializer2.Serialize(features, fileName);
            }
            catch (Exception e)
            {
                Trace.TraceError("BaseMapFileReader2.Save: Error saving file {0}:\r\n{1}", fileName, e);
                throw;
            }
        }
        #endregion

        #region Private methods...
        /// <summary>
        /// Internal file reader that reads BaseMap data from a text file.
        /// </summary>
        /// <param name="fileName">file name to be deserialized.</param>
        /// <returns>List of Base Map items.</returns>
        public SimpleFeatureList ReadFile(string fileName)
        {
            SimpleFeatureList result = null;

            // Encoding.Default uses the machine's ANSI code page, so the same text file can decode
            // differently on another system.
            using (var reader = new StreamReader(File.OpenRead(fileName), Encoding.Default))
            {
                result = ReadFile(reader);
            }

            if (result != null)
                result.File = Path.ChangeExtension(Path.GetFileName(fileName), Core.Properties.Resources.ExtMapBasemap);
            return result;
        }
        /// <summary>
        /// Internal file reader that reads BaseMap data from a text file.
        /// </summary>
        /// <param name="reader">files StreamReader.</param>
        /// <returns>List of Base Map items.</returns>
        public SimpleFeatureList ReadFile(StreamReader reader)
        {
            var items = new SimpleFeatureList();



            while (!reader.EndOfStream)
            {
                var line = reader.ReadLine().Trim();
                // ReadLine returns null only at end of stream, which the loop condition guards, so
                // Trim here is not reached with null.
                if (line.StartsWith(";") || string.IsNullOrEmpty(line))                                   // Comment
                    continue;
                if (!line.StartsWith("["))
                    continue;

                // "[POI]" becomes "POI"; brackets anywhere in the line are blanked, and the inner
                // spaces of "IMG ID" stay.
                var seg = line.Replace('[', ' ').Replace(']', ' ').Trim();
                switch (seg)
                {
                    case "IMG ID":                                                             // An [IMG ID] tag (map file header)
                        // Each reader consumes lines up to its own [END...] marker, so the outer
                        // loop resumes at the next section header.
                        ReadHeader(reader, items);
                        break;
                    case "COUNTRIES":                                                          // A [COUNTRIES] tag (states region)
                        ReadSection(reader, items);
                        break;
                    case "REGIONS":                                                            //  A [REGIONS] tag (counties region)
                        ReadSection(reader, items);
                        break;
                    case "CITIES":                                                             //   A [CITIES] tag (municipalities region)
                        ReadSection(reader, items);
                        break;
                    case "CHART INFO":                                                         //   A [CHART INFO] tag (airport facility records)
                        ReadSection(reader, items);
                        break;
                    case "DICTIONARY":                                                         //   A [DICTIONARY] tag (text search dictionary)
                        // Sections without a handler are skipped line by line by the outer loop,
                        // which ignores lines not starting with "[".
                        break;
                    case "BACKGROUND":                                                         //   A [BACKGROUND] tag (water polygons)
                        break;
                    case "HIGHWAYS":                                                           //   A [HIGHWAYS] tag (highway reference marker definitions)
                        break;
                    case "ZIPCODES":                                                           //   A [ZIPCODES] tag (postal code polygons)
                        break;
                    case "DEFINITIONS":                                                        //   A [DEFINITIONS] tag (text string definitions)
                        break;
                    case "POI":                                                                //   A [POI] tag (point object)
                        // A feature is added even when parsing failed part way, since the helpers
                        // trace errors and still return the object.
                        items.Add(ReadWaypoint(reader));
                        break;
                    case "POLYLINE":                                                          //   A [POLYLINE] tag (polyline object or road).
                        items.Add(ReadPolyLine(reader));
                        break;
                    case "POLYGON":                                                           //   A [POLYGON] tag
                        items.Add(ReadPolygon(reader));
                        break;
                    case "PLT":                                                               //   A [PLT] tag (flight plan)
                        break;
                    case "WPT":                                                               //   A [WPT] tag (waypoint record)
                        break;
                    case "DBX":                                                               //   A [DBX] tag (WPT data plus [PLT] data)
                        break;
                    case "SHP":                                                               //   A [SHP] tag (GPS track)
                        break;
                    case "FILE":                                                               //   A [FILE] tag (new section file)
                        break;
                    case "RGN10":                                                              //   An [RGN10] tag (routable line object)
                        break;
                    case "RGN20":                                                              //   an [RGN20] tag (internal lines of mass landmass objects and internal lines of county lake boundaries, unroutable)
                        break;
                    case "RGN40":                                                              //   An [RGN40] tag (polygon objects)
                        break;
                    case "RGN80":                                                              //   An [RGN80] tag (point objects)
                        break;
                }// switch

            }// while

            // Removal runs after the whole file is read, comparing each feature's kind against the
            // filter bits.
            if ((m_filter & TypeFilter.Poly) == TypeFilter.Poly)
                items.RemoveAll(x => x is PolygonFeature);
            if ((m_filter & TypeFilter.Line) == TypeFilter.Line)
                items.RemoveAll(x => x is LineFeature);
            if ((m_filter & TypeFilter.Point) == TypeFilter.Point)
                items.RemoveAll(x => x is PointFeature);
            return items;
        }
        /// <param name="reader">Stream reader to read content from.</param>
        private PolygonFeature ReadPolygon(StreamReader reader)
        {
            var feature = new PolygonFeature();
            try
            {
                ReadMultiPointObject(reader, feature);
            }
            catch (Exception e)
            {
                Trace.TraceError("BaseMapFileReader2.ReadPolygon: Error parsing polygon:\r\n{0}", e);
            }
            return feature;
        }
        /// <param name="reader">Stream reader to read content from.</param>
        private LineFeature ReadPolyLine(StreamReader reader)
        {
            var feature = new LineFeature();
            try
            {
                ReadMultiPointObject(reader, feature);
            }
            catch (Exception e)
            {
                Trace.TraceError("BaseMapFileReader2.ReadPolyLine: Error parsing poly-line:\r\n{0}", e);
            }
            return feature;
        }
        /// <param name="reader">Stream reader to read content from.</param>
        private PointFeature ReadWaypoint(StreamReader reader)
        {
            var feature = new PointFeature();
            try
            {
                ReadSinglePointObject(reader, feature);
            }
            catch (Exception e)
            {
                Trace.TraceError("BaseMapFileReader2.ReadWaypoint: Error parsing waypoint:\r\n{0}", e);
            }
            return feature;
        }
        /// <param name="reader">Stream reader to read content from.</param>
        private void ReadSection(StreamReader reader, SimpleFeatureList items)
        {
            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                // The comparison is case-insensitive, so "[end]" also closes the section.
                if (line.ToUpper().StartsWith("[END"))        // Catches [END], [END-IMG ID]...
                    return;
            }
        }
        /// <param name="reader">Stream reader to read content from.</param>
        private void ReadHeader(StreamReader reader, SimpleFeatureList items)
        {
            try
            {
                while (!reader.EndOfStream)
                {
                    string name, value;

                    if (!GetNameValue(reader, out name, out value))
                        return;

                    switch (name)
                    {
                        case "ELEVATION":
                            // Only "M" or "m" selects metres; any other value leaves elevations
                            // treated as feet and converted below.
                            m_metric = value == "M" || value == "m";
                            break;
                        case "NAME":
                            items.Name = value;
                            break;
                        case "DATUM":
                            break;
                        case "LEVELS":
                            // The level count is parsed but not kept; a non-numeric value throws
                            // and ends header parsing through the catch.
                            var levels = short.Parse(value);
                            break;
                        case "COPYRIGHT":
                            items.Copyright = value;
                            break;
                    }// switch
                }// while
            }
            catch (Exception e)
            {
                Trace.TraceError("BaseMapFileReader2.ReadHeader: Error parsing header:\r\n{0}", e);
            }
        }
        private static Point ParseCoordinates(string coordinate, double alt)
        {
            try
            {
                // A pair such as "(45.5,-75.2)" gives Y = 45.5 and X = -75.2, so the first number
                // becomes Y.
                var split = coordinate.Trim(new[] { '(', ')' }).Split(',');
                if (split.Length != 2)
                    return null;

                return new Point
                {
                    X = float.Parse(split[1], CultureInfo.InvariantCulture),
                    Y = float.Parse(split[0], CultureInfo.InvariantCulture),
                    Z = (float)alt
                };
            }
            catch (Exception e)
            {
                Trace.TraceError("BaseMapFileReader2.ParseCoordinates: Error parsing coordinates:\r\n{0}", e);
                // A parse failure yields an empty (NaN) point, while a wrong number of parts yields
                // null; both can reach the shape.
                return new Point(double.NaN, double.NaN, string.Empty);
            }
        }
        private void ReadObjectCommon(SimpleFeature feature, string name, string value)
        {
            if (name.StartsWith("TYPE"))
            {
                short t;
                // The value is read as hex: "0x1f" becomes 31. Unparseable values leave the code
                // unchanged.
                if (!short.TryParse(value.Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out t))
                    return;

                UpdateType(feature, t);
            }
            else if (name.StartsWith("SUBTYPE"))
            {
                short t;
                if (!short.TryParse(value.Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out t))
                    return;

                UpdateType(feature, t);
            }
            else
            {
                if (name.StartsWith("LABEL"))
                    feature.Text = ParseLabel(feature, value);

                if (name.StartsWith("DATA"))
                {
                    short l;
                    // "DATA0" gives level 0; a suffix that does not parse also leaves l at 0.
                    short.TryParse(name.Replace("DATA", ""), out l);
                    feature.Level = l;
                }
            }
        }
        private string ParseLabel(SimpleFeature feature, string value)
        {
            #region SeparatorTokens...
            if (value.Contains(SEPARATOR_TOKEN1))
                value = GetDescription(feature, value, SEPARATOR_TOKEN1);

            if (value.Contains(SEPARATOR_TOKEN2))
                value = GetDescription(feature, value, SEPARATOR_TOKEN2);

            if (value.Contains(SEPARATOR_TOKEN2a))
                value = GetDescription(feature, value, SEPARATOR_TOKEN2a);

            if (value.Contains(SEPARATOR_TOKEN3))
                value = GetDescription(feature, value, SEPARATOR_TOKEN3);
            #endregion
            #region Elevation token...
            if (value.Contains(ELEVATION_TOKEN))
            {
                var height = GetSubString(value, ELEVATION_TOKEN);
                double f;
                if (double.TryParse(height, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                    feature.Altitude = (float)(m_metric ? f : f * 0.3048);

                // The elevation marker and everything after it are dropped from the label.
                value = RemoveSubString(value, ELEVATION_TOKEN);
            }
            #endregion
            if (StringHelper.IsDigits(value))
            {
                double distance;
                value = StringHelper.ParseDigits(value, out distance);
                feature.Altitude = (float)(m_metric ? distance : distance * 0.3048);
            }

            if (value.StartsWith(INTERSTATE_SYMBOL1) || value.StartsWith(INTERSTATE_SYMBOL2) ||
                value.StartsWith(USHIGHWAY_SYMBOL1) || value.StartsWith(USHIGHWAY_SYMBOL2) || value.StartsWith(USHIGHWAY_SYMBOL3) || value.StartsWith(USHIGHWAY_SYMBOL4) ||
                value.StartsWith(HIGHWAY_TOKEN1) || value.StartsWith(HIGHWAY_TOKEN2) ||
                value.StartsWith(MAINROAD_TOKEN1) || value.StartsWith(MAINROAD_TOKEN2) ||
                value.StartsWith(SMALLROAD_TOKEN1) || value.StartsWith(SMALLROAD_TOKEN2))
            {
                // Strip off the first seven characters
                feature.Text = value.Substring(0, 7);
                value = value.Remove(0, 7);
            }
            return value;
        }
        private bool m_metric = false;
        public static string ParseMapIndex(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            if (value.Contains(INDEX_MAP_TOKEN))
                return GetSubString(value, INDEX_MAP_TOKEN);


            return string.Empty;
        }
        private static string GetDescription(SimpleFeature feature, string value, string token)
        {
            var subString = GetSubString(value, token);

            var removeStr = RemoveSubString(value, token);

            // "A~[0x1e]B" becomes "B|A": the part after the token comes first.
            return string.Format("{0}|{1}", subString, removeStr);
        }
        private static string GetSubString(string value, string token)
        {
            // Callers check Contains first; without that IndexOf returns -1 and the index points
            // into the wrong place.
            var index = value.IndexOf(token) + token.Length;

            return value.Substring(index, value.Length - index);
        }
        private static string RemoveSubString(string value, string token)
        {
            var index = value.IndexOf(token);
            return value.Remove(index, value.Length - index);
        }
        private static void UpdateType(SimpleFeature feature, short type)
        {
            var stype = feature.Code;
            // The first TYPE or SUBTYPE sets the code outright; a later one is the low byte under
            // it: TYPE 0x2f with SUBTYPE 0x06 gives 0x2f06.
            if (stype == 0)
                feature.Code = type;
            else
            {
                stype = (short)((stype << 8) | type);
                feature.Code = stype;
            }
        }
        private void ReadMultiPointObject(StreamReader reader, SimpleFeature feature)
        {
            while (!reader.EndOfStream)
            {
                string name, value;

                if (!GetNameValue(reader, out name, out value))
                    return;

                ReadObjectCommon(feature, name, value);

                if (name.StartsWith("DATA") || name.StartsWith("ORIGIN"))
                {
                    // Spaces are removed first so "(1,2), (3,4)" still splits on "),(" into "(1,2"
                    // and "3,4)", which Trim of the parentheses cleans.
                    var parsed = value.Replace(" ", string.Empty);
                    parsed = parsed.Replace("),(", "|");

                    var split = parsed.Split('|');
                    var shape = feature as ILineGeometry;
                    // Features that are not line geometry stop reading early, leaving the rest of
                    // the section to the outer loop.
                    if (shape == null)
                        return;
                    // Altitude is taken when the DATA line is met, so an elevation in a LABEL must
                    // come earlier to apply.
                    shape.AddRange(split.Select(x => ParseCoordinates(x, feature.Altitude)));
                }
            }
        }
        /// <summary>
        /// Parses the name and value from a section.
        /// </summary>
        /// <param name="reader">Buffer reader</param>
        /// <param name="name">Name of argument</param>
        /// <param name="value">Value of argument</param>
        private static bool GetNameValue(StreamReader reader, out string name, out string value)
        {
            name = string.Empty;
            value = string.Empty;
            var line = reader.ReadLine();
            // Returning false here or on a malformed line ends the current object; lines after it
            // are then scanned by the outer loop.
            if (line.ToUpper().StartsWith("[END"))        // Catches [END], [END-IMG ID]...
                return false;

            // A value containing "=" splits into more than two parts and ends the object.
            var split = line.Split('=');
            if (split.Length != 2)
                return false;

            name = split[0].ToUpper().Trim();
            value = split[1].Trim();

            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(value))
                return false;

            return true;
        }
        private void ReadSinglePointObject(StreamReader reader, PointFeature feature)
        {
            while (!reader.EndOfStream)
            {
                string name, value;

                if (!GetNameValue(reader, out name, out value))
                    return;

                ReadObjectCommon(feature, name, value);

                if (name.StartsWith("DATA"))
                    feature.Add(ParseCoordinates(value, feature.Altitude));
            }
        }

        #endregion
    }// class
    #endregion
}
