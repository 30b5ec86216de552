using System.Diagnostics;
using OSGeo.OSR;
using PrideLix.GDAL;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.GDAL
{
    /// <summary>
    /// Projects WGS84 longitude/latitude to any spatial reference GDAL knows, and back.
    /// </summary>
    [DebuggerDisplay("{Name} ({SRS})")]
    public class GDALProjection : ProjectionBase
    {
        private readonly object m_lock = new object();
        private SpatialReference m_srs;
        private SpatialReference m_wgs84;
        private CoordinateTransformation m_forward;
        private CoordinateTransformation m_inverse;

        /// <param name="parameter">An EPSG code ("32617") or a WKT.</param>
        public GDALProjection(string parameter)
        {
            GDALConfiguration.GdalInitialize();
            m_srs = int.TryParse(parameter, out _) ? OSRHelper.SRSFromEPSG(parameter) : new SpatialReference(parameter);
            m_srs.SetAxisMappingStrategy(AxisMappingStrategy.OAMS_TRADITIONAL_GIS_ORDER);
            m_wgs84 = OSRHelper.SRSFromEPSG("4326");
            m_forward = new CoordinateTransformation(m_wgs84, m_srs);
            m_inverse = new CoordinateTransformation(m_srs, m_wgs84);

            m_srs.AutoIdentifyEPSG();
            Name = "GDALProjection";
            SRS = m_srs.GetAuthorityCode(null) ?? parameter;
            IsGeographic = m_srs.IsGeographic() != 0;
            IsProjected = !IsGeographic;
        }

        public override IPointD Project(double x, double y, double z = 0)
        {
            var p = new[] { x, y, z };
            lock (m_lock)
                m_forward.TransformPoint(p);
            return new Coordinate(p[0], p[1], p[2], SRS);
        }

        public override IPointD Unproject(double x, double y, double z = 0)
        {
            var p = new[] { x, y, z };
            lock (m_lock)
                m_inverse.TransformPoint(p);
            return new GeographicCoordinate(p[1], p[0], p[2]);
        }

        public override void Dispose()
        {
            m_forward?.Dispose();
            m_inverse?.Dispose();
            m_srs?.Dispose();
            m_wgs84?.Dispose();
            m_forward = m_inverse = null;
            m_srs = m_wgs84 = null;
        }
    }
}
