namespace TalsaTor.GDAL
{
    /// <summary>
    /// GDAL resampling methods, named as gdalwarp's -r option takes them.
    /// </summary>
    public enum Resampling
    {
        near,
        bilinear,
        cubic,
        cubicspline,
        lanczos,
        average
    }
}
