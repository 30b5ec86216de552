/*
 * Reads and writes a feature list as a binary map file, either raw or as the single entry of a zip
 * archive when the extension is .tzb. The static Serialize and Deserialize pick the stream, and
 * the private overloads walk the layout. The layout is a header of strings, extents and a flag,
 * then a uint feature count, then one record per feature that starts with a ushort type tag. The
 * m_items field holds the list in progress, so every Point and Extents built while reading takes
 * the SRS read from the header; the header must therefore be read before any feature. Coordinates
 * are stored as 32-bit floats, so a round trip does not keep full double precision.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrideLix.Utility;
using ICSharpCode.SharpZipLib.Zip;

using TalsaTor.BaseMap.Objects;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;

namespace TalsaTor.BaseMap
{
    class BinaryFeatureSerializer2
    {
        /// <summary>
        /// Type tags written as a ushort ahead of each feature record; ReadFeature switches on the
        /// same values, and any other tag gives no feature and ends reading.
        /// </summary>
        const ushort POINT = 1;
        const ushort LINE = 2;
        const ushort POLY = 3;
        const string HEADER_TEXT = "TalsaTor Binary Vector Map File";
        const string HEADER_VERSION = "1.0.0.0";
        /// <summary>
        /// Read buffer size for uncompressed files, 1 MiB.
        /// </summary>
        const int BUFFER_SIZE = 1048576;

        /// <summary>
        /// Set by both private Serialize and Deserialize; while reading, ReadExtents,
        /// ReadPointCollection and ReadFeature take its SRS for every object they build.
        /// </summary>
        private SimpleFeatureList m_items;

        public static void Serialize(SimpleFeatureList items, string fileName)
        {
            Trace.TraceInformation("BinaryFeatureSerializer2.Serialize: Writing \"{0}\"", fileName);

            var bfs = new BinaryFeatureSerializer2();
            // The extension test ignores case, so a name ending in ".TZB" is also written as a
            // zip.
            if (Path.GetExtension(fileName).ToLower() == ".tzb")
            {
                var zip = new ZipOutputStream(File.Open(fileName, FileMode.Create, FileAccess.Write));
                // The archive holds one entry named after the file without its extension;
                // Deserialize reads only the first entry.
                zip.PutNextEntry(new ZipEntry(Path.GetFileNameWithoutExtension(fileName)));
                // Disposing the writer also disposes the zip stream and the file under it.
                using (var writer = new BinaryWriter(zip))
                {
                    bfs.Serialize(items, writer);
                }
            }
            else
            {
                using (var writer = new BinaryWriter(File.Open(fileName, FileMode.Create, FileAccess.Write)))
                {
                    bfs.Serialize(items, writer);
                }
            }

            Trace.TraceInformation("BinaryFeatureSerializer2.Serialize: Done writing \"{0}\"", fileName);
        }

        public static SimpleFeatureList Deserialize(string fileName)
        {
            var bfs = new BinaryFeatureSerializer2();
            SimpleFeatureList result = null;

            if (Path.GetExtension(fileName).ToLower() == ".tzb")
            {
                var zip = new ZipInputStream(File.OpenRead(fileName));
                zip.GetNextEntry();
                using (var reader = new BinaryReader(zip))
                {
                    result = bfs.Deserialize(reader);
                }
            }
            else
            {
                using (var reader = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, BUFFER_SIZE)))
                {
                    result = bfs.Deserialize(reader);
                }
            }

            // These flags and the bare file name, without directory, are set on every returned
            // list, including a partial one left by a read that stopped early.
            result.Projected = true;
            result.Loading = false;
            result.Loaded = true;
            result.File = Path.GetFileName(fileName);

            return result;
        }
        
        private void Serialize(SimpleFeatureList items, BinaryWriter writer)
        {
            Trace.TraceInformation("BinaryFeatureSerializer2.Serialize: Writing {0} features", items.Count);

            m_items = items;

            WriteHeader(items, writer);
            // The count goes before the records so Deserialize knows how many to expect.
            writer.Write((uint)items.Count);
            items.ForEach(x => WriteFeature(writer, x));
        }

        private SimpleFeatureList Deserialize(BinaryReader reader)
        {
            m_items = new SimpleFeatureList();
            ReadHeader(m_items, reader);
            m_items.SRS = m_items.SRS.StripEPSG();

            var count = reader.ReadUInt32();
            // ReadFeature returns null on an unknown tag or a failed read; the stream position is
            // then uncertain, so the loop stops and keeps the features read so far.
            for (int i = 0; i < count; i++)
            {
                var feature = ReadFeature(reader);
                if (feature == null)
                    break;
                m_items.Add(feature);
            }
            
            return m_items;
        }

        private void WriteHeader(SimpleFeatureList items, BinaryWriter writer)
        {
            // BinaryWriter writes each string with a length prefix, which ReadHeader reads back
            // with ReadString.
            writer.Write(HEADER_TEXT);
            writer.Write(HEADER_VERSION);
            writer.Write(items.Name);
            // Null or empty values become a single space because BinaryWriter.Write throws on a
            // null string.
            writer.Write(string.IsNullOrEmpty(items.Copyright) ? " " : items.Copyright);
            writer.Write(string.IsNullOrEmpty(items.SRS) ? " " : items.SRS);
            // Field order here must match ReadHeader exactly.
            WriteExtents(writer, items.Extents);
            // Trailing flag, always true; ReadHeader reads and discards it.
            writer.Write(true);
        }

        private void WriteFeature(BinaryWriter writer, SimpleFeature feature)
        {
            switch (feature.GetType().ToString())
            {
                case "TalsaTor.Data.FeatureModel.PointFeature":
                    var pf = feature as PointFeature;
                    writer.Write(POINT);
                    WriteBaseFeature(writer, pf);
                    // Point records carry no extents, only X, Y and Z; the reader builds a
                    // zero-size envelope from the point.
                    writer.Write((float)pf.Point.X);
                    writer.Write((float)pf.Point.Y);
                    writer.Write((float)pf.Point.Z);
                    break;

                case "TalsaTor.Data.FeatureModel.LineFeature":
                    var lf = feature as LineFeature;
                    writer.Write(LINE);
                    WriteBaseFeature(writer, lf);
                    // Line and polygon records store their extents before the vertex list,
                    // matching the read order in ReadFeature.
                    WriteExtents(writer, lf.Extents);
                    WritePointCollection(writer, lf.Line.Vertices);
                    break;

                case "TalsaTor.Data.FeatureModel.PolygonFeature":
                    var polyf = feature as PolygonFeature;
                    writer.Write(POLY);
                    WriteBaseFeature(writer, polyf);
                    WriteExtents(writer, polyf.Extents);
                    WritePointCollection(writer, polyf.Polygon.ExteriorRing.Vertices);
                    // Interior rings follow the exterior ring as a ring count and then one point
                    // collection per ring.
                    WriteLineCollection(writer, polyf.Polygon.InteriorRings.Select(x => x.Vertices.ToArray()));
                    break;
            }
        }
        
        private void WriteExtents(BinaryWriter writer, Extents extents)
        {
            // Order is Left, Top, Right, Bottom, matching the argument order of Extents.FromLTRB
            // in ReadExtents.
            writer.Write((float)extents.Left);
            writer.Write((float)extents.Top);
            writer.Write((float)extents.Right);
            writer.Write((float)extents.Bottom);
        }
        
        /// <summary>
        /// Uses m_items.SRS, so it must run only after the header's SRS has been set.
        /// </summary>
        private Extents ReadExtents(BinaryReader reader)
            => Extents.FromLTRB(
                reader.ReadSingle(),
                reader.ReadSingle(),
                reader.ReadSingle(),
                reader.ReadSingle(),
                m_items.SRS);

        private void WriteLineCollection(BinaryWriter writer, IEnumerable<Point[]> lines)
        {
            // A null sequence is written as a zero count, which ReadLineCollection turns back into
            // null.
            if (lines == null)
            {
                writer.Write((ushort)0);
            }
            else
            {
                // Ring count is stored in 16 bits, unlike the 32-bit vertex count.
                ushort count = (ushort)lines.Count();
                writer.Write(count);
                foreach (var line in lines)
                    WritePointCollection(writer, line);
            }
        }

        private void WriteBaseFeature(BinaryWriter writer, SimpleFeature feature)
        {
            // Null or empty text is written as a space, and ReadBaseFeature trims it, so it reads
            // back as an empty string.
            writer.Write(string.IsNullOrEmpty(feature.Text) ? " " : feature.Text);
            // ReadBaseFeature reads Code and Level back as Int16 values, in this order.
            writer.Write(feature.Code);
            writer.Write(feature.Level);
        }

        private void WritePointCollection(BinaryWriter writer, IEnumerable<Point> points)
        {
            // A uint count followed by three floats per vertex; for example 5 vertices take 4 + 5
            // × 12 = 64 bytes.
            uint count = (uint)points.Count();
            writer.Write(count);
            foreach (var pt in points)
            {
                writer.Write((float)pt.X);
                writer.Write((float)pt.Y);
                writer.Write((float)pt.Z);
            }
        }

        private void ReadHeader(SimpleFeatureList items, BinaryReader reader)
        {
            // A mismatched header text or version only logs a warning; reading carries on with the
            // same layout.
            var result = reader.ReadString();
            if (result != HEADER_TEXT)
                Trace.TraceWarning("BinaryFeatureSerializer2.ReadHeader: Error header text is \"{0}\", exptected \"{1}\"", result, HEADER_TEXT);
            
            result = reader.ReadString();
            if (result != HEADER_VERSION)
                Trace.TraceWarning("BinaryFeatureSerializer2.ReadHeader: Error header text is \"{0}\", exptected \"{1}\"", result, HEADER_VERSION);

            items.Name = reader.ReadString();
            items.Copyright = reader.ReadString();
            // An empty SRS or code 3785 is replaced by 3857 before any extents or points are built
            // with it.
            items.SRS = reader.ReadString().StripEPSG();
            if(items.SRS.IsNullOrEmpty() || items.SRS == "3785")
                items.SRS = "3857";
            items.Extents = ReadExtents(reader);
            reader.ReadBoolean();
        }

        private SimpleFeature ReadFeature(BinaryReader reader)
        {
            SimpleFeature result = null;
            try 
            {
                var type = reader.ReadUInt16();
                switch (type)
                {
                    case POINT:
                        var pointfeat = new PointFeature();
                        ReadBaseFeature(reader, pointfeat);
                        // C# evaluates arguments left to right, so the three ReadSingle calls
                        // yield X, Y, Z in written order.
                        pointfeat.Add(new Point(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), m_items.SRS));
                        // A point gets a zero-size envelope at its own location, and its altitude
                        // is its Z value.
                        pointfeat.Geometry.Envelope = new Extents(pointfeat.Point, pointfeat.Point, m_items.SRS);
                        pointfeat.Altitude = pointfeat.Point.Z;
                        result = pointfeat;
                        break;

                    case LINE:
                        var linefeat = new LineFeature();
                        ReadBaseFeature(reader, linefeat);
                        linefeat.Geometry.Envelope = ReadExtents(reader);
                        linefeat.Line.AddRange(ReadPointCollection(reader));
                        linefeat.Line.SRS = m_items.SRS;
                        // Altitude comes from the first vertex's Z, and only when the line has
                        // vertices.
                        if (linefeat.Line.Count > 0)
                            linefeat.Altitude = linefeat.Line.StartPoint.Z;
                        result = linefeat;
                        break;

                    case POLY:
                        var polyfeat = new PolygonFeature();
                        ReadBaseFeature(reader, polyfeat);
                        polyfeat.Geometry.Envelope = ReadExtents(reader);
                        polyfeat.Polygon.ExteriorRing = new LinearRing(ReadPointCollection(reader));
                        polyfeat.Polygon.SRS = m_items.SRS;
                        // A zero ring count returns null, leaving the polygon with no interior
                        // rings.
                        var pLines = ReadLineCollection(reader);
                        if (pLines != null)
                        {
                            foreach (var line in pLines)
                                polyfeat.Polygon.InteriorRings.Add(new LinearRing(line));
                        }
                        if (polyfeat.Polygon.ExteriorRing.Count > 0)
                            polyfeat.Altitude = polyfeat.Polygon.ExteriorRing.StartPoint.Z;
                        result = polyfeat;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so result stays null and Deserialize
                // stops reading.
                Trace.TraceError("BinaryFeatureSerializer2.ReadFeature: Exception reading feature:\r\n{0}", ex);
            }

            return result;
        }

        private PointCollection[] ReadLineCollection(BinaryReader reader)
        {
            ushort count = reader.ReadUInt16();
            // Zero rings are reported as null rather than an empty array.
            if (count == 0) return null;
            var result = new PointCollection[count];
            for (int i = 0; i < count; i++)
                result[i] = new PointCollection(ReadPointCollection(reader));

            return result;
        }

        private void ReadBaseFeature(BinaryReader reader, SimpleFeature feature)
        {
            feature.Text = reader.ReadString().Trim();
            feature.Code = reader.ReadInt16();
            feature.Level = reader.ReadInt16();
        }

        private Point[] ReadPointCollection(BinaryReader reader)
        {
            uint count = reader.ReadUInt32();
            // Zero vertices are returned as null, not as an empty array.
            if (count == 0)
                return null;
            var result = new Point[count];
            for (int i = 0; i < count; i++)
                result[i] = new Point(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), m_items.SRS);

            return result;
        }
    }
}
