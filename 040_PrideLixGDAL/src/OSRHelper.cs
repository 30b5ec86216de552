using OSGeo.OSR;

namespace PrideLix.GDAL
{
    public static class OSRHelper
    {
        /// <summary>
        /// A spatial reference for an EPSG code ("3857" or "EPSG:3857"), with x = longitude/easting.
        /// </summary>
        public static SpatialReference SRSFromEPSG(string epsg)
        {
            var srs = new SpatialReference(null);
            srs.ImportFromEPSG(int.Parse(epsg.ToUpper().Replace("EPSG:", "")));
            srs.SetAxisMappingStrategy(AxisMappingStrategy.OAMS_TRADITIONAL_GIS_ORDER);
            return srs;
        }

        public static SpatialReference SRSFromEPSG(int epsg) => SRSFromEPSG(epsg.ToString());
    }
}
