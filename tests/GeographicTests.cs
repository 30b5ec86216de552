/*
 * Checks the geographic library against worked numbers. It covers coordinate parsing and the DMS,
 * DM, decimal, WKT, UTM and ISO text forms, and UTM conversion in both directions. It also covers
 * earth-centred input, extents arithmetic, projections made by the factory, and a spatial index of
 * UTM zones. Each test builds its own inputs and shares no state with the others, apart from the
 * thread culture, which the comma-culture test changes and puts back in a finally block.
 */
using System;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using Xunit;
using Convert = TalsaTor.Geographic.Convert;

namespace TalsaTor.Tests
{
    public class GeographicTests
    {
        [Fact]
        public void ParsesAndFormatsCoordinates()
        {
            // 45°30'36" is 45 + 30/60 + 36/3600 = 45.51, and 75°42'18" is 75 + 42/60 + 18/3600 =
            // 75.705, negated because it is west.
            var c = GeographicCoordinate.Parse("45°30'36\"N 75°42'18\"W");
            Assert.Equal(45.51, c.Latitude, 6);
            Assert.Equal(-75.705, c.Longitude, 6);
            Assert.Equal("45°30'36\"N 75°42'18\"W", c.ToString("DMS"));
            // In DM form the seconds become decimal minutes (36" = 0.6'), and the longitude is
            // padded to three degree digits.
            Assert.Equal("45°30.6'N 075°42.3'W", c.ToString("DM"));
            Assert.Equal("45.5100°N 075.7050°W", c.ToString("D"));
            // WKT writes x before y, so the longitude comes first.
            Assert.Equal("POINT (-75.705 45.51)", c.ToString("WKT"));
            // Longitude -75.705 gives zone floor((-75.705 + 180) / 6) + 1 = 18, and 45.51°N lies
            // in band T (40°N to 48°N).
            Assert.Equal("18T 444930 5039849", c.ToString("UTM"));

            // The ISO form gives signed degrees with decimal minutes, +45 30.600 and -075 42.300,
            // and ends with a slash; three decimals of a minute round to four decimals of a
            // degree, hence the precision of 4.
            var iso = GeographicCoordinate.Parse("+4530.600-07542.300/", CoordinateFormats.ISO);
            Assert.Equal(c.Latitude, iso.Latitude, 4);
            Assert.Equal(c.Longitude, iso.Longitude, 4);
            // A string with no numbers in it must make TryParse return false.
            Assert.False(GeographicCoordinate.TryParse("north", out _));
        }

        [Fact]
        public void ConvertsGeographicToUtmAndBack()
        {
            // On the central meridian of zone 32 the easting is the false easting, and the
            // northing at 45°N is 0.9996 times the WGS84 meridian arc (4 984 944.38 m).
            UTMCoordinate utm = Convert.ToUTM(new GeographicCoordinate(45, 9));
            // Longitude 9 gives zone floor(189 / 6) + 1 = 32, whose central meridian is 32 × 6 −
            // 183 = 9, so the point lies on it; 45°N is in band T.
            Assert.Equal("32T", utm.Zone);
            Assert.Equal(500000, utm.Easting, 3);
            Assert.Equal(4982950.40, utm.Northing, 1);

            var place = new GeographicCoordinate(-33.8568, 151.2153);
            UTMCoordinate south = Convert.ToUTM(place);
            // -33.8568 lies in band H (40°S to 32°S) and 151.2153 in zone floor(331.2153 / 6) + 1
            // = 56; southern northings include the 10 000 000 m false northing, and the range
            // allows 1.5 m.
            Assert.Equal("56H", south.Zone);
            Assert.InRange(south.Northing, 6252288.0, 6252289.5);
            // Converting back must recover the input to six decimal places, about 0.1 m, so the
            // inverse has to agree with the forward conversion.
            GeographicCoordinate back = Convert.ToGeographic(south);
            Assert.Equal(place.Latitude, back.Latitude, 6);
            Assert.Equal(place.Longitude, back.Longitude, 6);

            // an earth-centred position 100 m above the equator at 90°E
            var above = GeographicCoordinate.FromECEF(0, Constants.EarthRadius + 100, 0);
            // With x = 0 and y > 0 the longitude is atan2(y, x) = 90°, and z = 0 gives latitude 0.
            // The 100 m altitude holds only if altitude is measured above Constants.EarthRadius at
            // the equator. The values are rounded because the array comparison is exact.
            Assert.Equal(new[] { 0.0, 90.0, 100.0 }, new[] { above.Latitude, above.Longitude, (double)above.Altitude }.Select(v => Math.Round(v, 6)));
        }

        /// <summary>Extents across a zone boundary (-78°, zones 17 and 18) are given in the zone of their centre.</summary>
        [Fact]
        public void ExtentsAcrossAZoneBoundaryKeepTheirWidthInUtm()
        {
            // One degree of longitude at 45.5°N is about 111.32 km × cos 45.5° ≈ 78 km, which the
            // width range brackets. The centre, -78, lies on the zone boundary, and floor((−78 +
            // 180) / 6) + 1 = 18 gives the expected 18T.
            var utm = Extents.FromLTRB(-78.5, 45.6, -77.5, 45.4, "4326").ToUTM();

            Assert.Equal("18T", utm.SRS);
            Assert.InRange(utm.Width, 75000, 82000);
        }

        [Fact]
        public void CoordinatesParseAndWriteGmlUnderACommaCulture()
        {
            // The culture is saved so the finally block can put it back for later tests on the
            // same thread.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so parsing and writing must not follow the
            // current culture. Under it, -75.7 would come out as -75,7 and clash with the comma
            // that GML puts between x and y.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var c = GeographicCoordinate.Parse("45.5 -75.7");
                Assert.Equal(45.5, c.Latitude, 4);
                Assert.Equal(-75.7, c.Longitude, 4);
                // GML coordinates are written x,y, so the longitude comes first.
                Assert.Equal("<gml:coordinates>-75.7,45.4</gml:coordinates>", new CoordinateCollection { new Coordinate(-75.7, 45.4) }.ToGml());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("Web Mercator")]
        [InlineData("PlateCaree")]
        [InlineData("MS")]
        [InlineData("TransverseMercator")]
        public void RegisteredProjectionsRoundTrip(string name)
        {
            // Each registered name is created with SRS 3857, must carry that SRS onto the
            // projected coordinate, and must map the point there and back to six decimals.
            IProjection projection = ProjectionFactory.Create(name, "3857");
            var projected = (Coordinate)projection.Project(new GeographicCoordinate(45.5, -75.7));
            Assert.Equal(projection.SRS, projected.SRS);

            var back = (GeographicCoordinate)projection.Unproject(projected);
            Assert.Equal(45.5, back.Latitude, 6);
            Assert.Equal(-75.7, back.Longitude, 6);
        }

        [Fact]
        public void WebMercatorProjectsTheAntimeridianToTheWorldEdge()
        {
            IProjection projection = ProjectionFactory.Create("Web Mercator", "3857");
            // 20037508.34 m is π × 6 378 137 m, half the equator of the sphere Web Mercator uses,
            // so longitude 180 lands on the east edge of the world.
            Assert.Equal(20037508.34, projection.Project(180, 0).X, 2);
            // Longitude 190 lies beyond the world, and projecting it must give an empty
            // coordinate.
            Assert.True(projection.Project(new Coordinate(190, 0)).IsEmpty);
        }

        [Fact]
        public void IntersectsExtents()
        {
            // FromLTRB takes left, top, right and bottom, so a spans 0 to 10 on both axes and b
            // spans 5 to 20; their overlap is 5 to 10.
            var a = Extents.FromLTRB(0, 10, 10, 0, "4326");
            var b = Extents.FromLTRB(5, 20, 20, 5, "4326");
            Assert.True(a.IntersectsWith(b));
            Assert.Equal(Extents.FromLTRB(5, 10, 10, 5, "4326"), a.Intersect(b));

            // far shares nothing with a, so the intersection is empty, while the union is the
            // bounding box from 0 to 40.
            var far = Extents.FromLTRB(30, 40, 40, 30, "4326");
            Assert.False(a.IntersectsWith(far));
            Assert.True(a.Intersect(far).IsEmpty);
            Assert.Equal(Extents.FromLTRB(0, 40, 40, 0, "4326"), Extents.Union(a, far));
            // A default Extents is empty and must leave the other operand of a union unchanged.
            Assert.Equal(a, Extents.Union(new Extents(), a));
        }

        [Fact]
        public void QuadTreeFindsItemsByAreaAndPoint()
        {
            // The area from -79 to -76 crosses the boundary at -78, so zones 17T and 18T both
            // answer; the names are sorted because the query order is not part of the test.
            Assert.Equal(new[] { "17T", "18T" }, UTMZones.Query(Extents.FromLTRB(-79, 46, -76, 45, "4326")).Select(z => z.ToString()).OrderBy(z => z));

            // Without extents the index covers the Web Mercator world.
            var index = SpatialIndexFactory<UTMZones.ZoneElement>.Create();
            Assert.Equal(Extents.WebMercator, index.Extents);
            var ottawa = new UTMZones.ZoneElement(new UTMZone(18, 'T'));
            index.InsertRange(new[] { ottawa, new UTMZones.ZoneElement(new UTMZone(31, 'N')) });
            // 45.4°N 75.7°W lies in 18T, while zone 31N covers 0° to 6°E near the equator, so
            // exactly one element matches the point.
            Assert.Same(ottawa, index.Query(new GeographicCoordinate(45.4, -75.7)).Single());
            // Remove reports true for an element that is stored, and the same point then finds
            // nothing.
            Assert.True(index.Remove(ottawa));
            Assert.Empty(index.Query(new GeographicCoordinate(45.4, -75.7)));
        }
    }
}
