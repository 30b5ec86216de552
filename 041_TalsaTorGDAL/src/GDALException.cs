using System;

namespace TalsaTor.GDAL
{
    /// <summary>
    /// A GDAL operation failed.
    /// </summary>
    public class GDALException : Exception
    {
        public GDALException(string message) : base(message) { }
    }
}
