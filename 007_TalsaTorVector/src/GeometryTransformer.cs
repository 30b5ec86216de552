/*
 * Simplifies OGR line and polygon geometries with Douglas-Peucker reduction, using a tolerance of
 * one pixel expressed in map units. SimplifyGeom dispatches on the geometry type and replaces the
 * caller's reference with a newly built geometry. Multi-part geometries are rebuilt part by part
 * through the single-part helpers, and each helper copies the source spatial reference onto its
 * result. Output is always two-dimensional: Z values are dropped, and 25D inputs come back as
 * their plain 2D types.
 */
using System.Collections.Generic;
using OSGeo.OGR;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry.Algorithms;

namespace TalsaTor.Vector
{
    using Geometry = OSGeo.OGR.Geometry;

    public class GeometryTransformer
    {
        /// <summary>
        /// Tolerance in pixels; SimplifyGeom multiplies it by the map units per pixel.
        /// </summary>
        private const double SIMPLIFICATION_PIXEL_TOLERANCE = 1d;

        public static void SimplifyGeom(ref Geometry geom, double unitsPerPixel)
        {
            var type = geom.GetGeometryType();

            // For example, at 0.5 map units per pixel the tolerance passed to Douglas-Peucker is
            // 0.5 map units.
            var tolerance = unitsPerPixel*SIMPLIFICATION_PIXEL_TOLERANCE;

            // Types not listed here, such as points, fall through unchanged, and geom keeps its
            // original reference.
            switch(type)
            {
                case wkbGeometryType.wkbLineString:
                case wkbGeometryType.wkbLineString25D:
                    geom = SimplifyLine(geom, tolerance);
                    return;
                
                case wkbGeometryType.wkbMultiLineString:
                case wkbGeometryType.wkbMultiLineString25D:
                    geom = SimplifyMultiLine(geom, tolerance);
                    return;

                case wkbGeometryType.wkbPolygon:
                case wkbGeometryType.wkbPolygon25D:
                    geom = SimplifyPolygon(geom, tolerance);
                    return;

                case wkbGeometryType.wkbMultiPolygon:
                case wkbGeometryType.wkbMultiPolygon25D:
                    geom = SimplifyMultiPolygon(geom, tolerance);
                    return;
            }
        }

        private static Geometry SimplifyMultiPolygon(Geometry geom, double tolerance)
        {
            var newGeom = new Geometry(wkbGeometryType.wkbMultiPolygon);

            for(var i = 0; i <= geom.GetGeometryCount() - 1; i ++)
            {
                var poly = geom.GetGeometryRef(i);
                var newPoly = SimplifyPolygon(poly, tolerance);
                // AddGeometryDirectly gives the new polygon to the container instead of copying
                // it, so it must not be reused or disposed separately.
                newGeom.AddGeometryDirectly(newPoly);
            }
            newGeom.AssignSpatialReference(geom.GetSpatialReference());

            return newGeom;
        }

        private static Geometry SimplifyPolygon(Geometry geom, double tolerance)
        {
            var newGeom = new Geometry(wkbGeometryType.wkbPolygon);

            for(var i = 0; i <= geom.GetGeometryCount() - 1; i ++)
            {
                var ring = geom.GetGeometryRef(i);
                var pts = new List<IPointD>();
                for(var j = 0; j <= ring.GetPointCount() - 1; j++)
                {
                    // GetPoint fills x, y and z, so the buffer needs three slots; only x and y are
                    // kept.
                    var pt = new double[3];
                    ring.GetPoint(j, pt);
                    pts.Add(new PointDType(pt[0], pt[1]));
                }
                var newPts = DouglasPeuckerReduction.Simplify(pts, tolerance);

                var newRing = new Geometry(wkbGeometryType.wkbLinearRing);
                for(var k = 0; k <= newPts.Count - 1; k++)
                    newRing.SetPoint_2D(k, newPts[k].X, newPts[k].Y);

                newGeom.AddGeometryDirectly(newRing);
            }
            // CloseRings repeats the first point at the end of any ring whose last point no longer
            // equals its first after simplification.
            newGeom.CloseRings();

            newGeom.AssignSpatialReference(geom.GetSpatialReference());

            return newGeom;
        }

        private static Geometry SimplifyMultiLine(Geometry geom, double tolerance)
        {
            var newGeom = new Geometry(wkbGeometryType.wkbMultiLineString);

            for(var i = 0; i <= geom.GetGeometryCount() - 1; i ++)
            {
                var line = geom.GetGeometryRef(i);
                var newLine = SimplifyLine(line, tolerance);
                newGeom.AddGeometryDirectly(newLine);
            }
            newGeom.AssignSpatialReference(geom.GetSpatialReference());

            return newGeom;
        }

        private static Geometry SimplifyLine(Geometry geom, double tolerance)
        {
            var newGeom = new Geometry(wkbGeometryType.wkbLineString);

            var pts = new List<IPointD>();
            for(var i = 0; i <= geom.GetPointCount() - 1; i++)
            {
                var pt = new double[3];
                geom.GetPoint(i, pt);
                pts.Add(new PointDType(pt[0], pt[1]));
            }
            var newPts = DouglasPeuckerReduction.Simplify(pts, tolerance);
            foreach (PointDType t in newPts)
                newGeom.AddPoint_2D(t.X, t.Y);

            newGeom.AssignSpatialReference(geom.GetSpatialReference());

            return newGeom;
        }
    }
}
