using System;
using System.Runtime.InteropServices;
using OSGeo.GDAL;

namespace PrideLix.GDAL
{
    /// <summary>
    /// Progress of a GDAL operation: complete runs from 0 to 1. Return true to continue, false to stop.
    /// </summary>
    public delegate bool ProgressCallback(double complete, string message, string data);

    internal static class Progress
    {
        /// <summary>Wraps a managed callback for the C API; null gives no callback.</summary>
        public static Gdal.GDALProgressFuncDelegate Wrap(ProgressCallback callback) =>
            callback == null ? null : (Gdal.GDALProgressFuncDelegate)((c, m, d) =>
                callback(c, m == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(m), null) ? 1 : 0);
    }
}
