using TalsaTor.Geographic.Projections;

namespace TalsaTor.GDAL
{
    /// <summary>
    /// Creates GDAL (PROJ) projections from an EPSG code or a WKT, under the name "GDALProjection".
    /// </summary>
    public class GDALProjectionFactory : IProjectionFactory
    {
        public string Name => "GDALProjection";

        public IProjection Create(string parameter) => new GDALProjection(parameter);
    }
}
