using OSGeo.GDAL;
using OSGeo.OGR;

namespace PrideLix.GDAL
{
    /// <summary>
    /// Registers the GDAL raster and OGR vector drivers once per process.
    /// </summary>
    public static class GDALConfiguration
    {
        private static bool s_gdal;
        private static bool s_ogr;

        /// <summary>The GDAL release, e.g. "3.6.2".</summary>
        public static string Version => Gdal.VersionInfo("RELEASE_NAME");

        public static void GdalInitialize()
        {
            if (s_gdal) return;
            Gdal.AllRegister();
            s_gdal = true;
        }

        public static void OgrInitialize()
        {
            if (s_ogr) return;
            GdalInitialize();
            Ogr.RegisterAll();
            s_ogr = true;
        }
    }
}
