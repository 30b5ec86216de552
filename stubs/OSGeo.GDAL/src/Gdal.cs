// Stand-in for the OSGeo.GDAL C# binding (gdal_csharp): raster datasets and the GDAL utilities over libgdal32.
using System;
using System.Runtime.InteropServices;

namespace OSGeo.GDAL
{
    public enum Access { GA_ReadOnly = 0, GA_Update = 1 }

    public enum ResampleAlg { GRA_NearestNeighbour = 0, GRA_Bilinear = 1, GRA_Cubic = 2, GRA_CubicSpline = 3, GRA_Lanczos = 4, GRA_Average = 5 }

    public static class Gdal
    {
        /// <summary>GDALProgressFunc: return non-zero to continue.</summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int GDALProgressFuncDelegate(double complete, IntPtr message, IntPtr data);

        public static void AllRegister() => Native.GDALAllRegister();

        public static string VersionInfo(string request) => Native.Str(Native.GDALVersionInfo(request));

        public static Dataset Open(string name, Access access)
        {
            var h = Native.GDALOpen(name, (int)access);
            return h == IntPtr.Zero ? null : new Dataset(h);
        }

        public static Driver GetDriverByName(string name)
        {
            var h = Native.GDALGetDriverByName(name);
            return h == IntPtr.Zero ? null : new Driver(h);
        }

        public static Dataset AutoCreateWarpedVRT(Dataset src, string srcWkt, string dstWkt, ResampleAlg alg, double maxError)
        {
            var h = Native.GDALAutoCreateWarpedVRT(src.Handle, srcWkt, dstWkt, (int)alg, maxError, IntPtr.Zero);
            if (h == IntPtr.Zero) throw Native.Error("AutoCreateWarpedVRT");
            return new Dataset(h) { Source = src };
        }

        public static string GDALInfo(Dataset ds, GDALInfoOptions options) => Native.TakeStr(Native.GDALInfo(ds.Handle, options.Handle));

        /// <summary>
        /// The data argument is ignored in this stub, here and in DEMProcessing, so the progress
        /// callback always gets a zero data pointer, unlike the GDAL binding, which passes that
        /// string to the native call as the callback data.
        /// </summary>
        public static Dataset Warp(string dest, Dataset[] sources, GDALWarpAppOptions options, GDALProgressFuncDelegate callback, string data)
        {
            if (callback != null) Native.GDALWarpAppOptionsSetProgress(options.Handle, callback, IntPtr.Zero);
            var h = Native.GDALWarp(dest, IntPtr.Zero, sources.Length, Array.ConvertAll(sources, x => x.Handle), options.Handle, out _);
            GC.KeepAlive(callback);
            return h == IntPtr.Zero ? null : new Dataset(h);
        }

        public static Dataset DEMProcessing(string dest, Dataset src, string processing, string colorFile, GDALDEMProcessingOptions options,
                                            GDALProgressFuncDelegate callback, string data)
        {
            if (callback != null) Native.GDALDEMProcessingOptionsSetProgress(options.Handle, callback, IntPtr.Zero);
            var h = Native.GDALDEMProcessing(dest, src.Handle, processing, colorFile, options.Handle, out _);
            GC.KeepAlive(callback);
            return h == IntPtr.Zero ? null : new Dataset(h);
        }

        public static string GetLastErrorMsg() => Native.Str(Native.CPLGetLastErrorMsg());
    }

    public class GDALInfoOptions : IDisposable
    {
        internal IntPtr Handle;
        public GDALInfoOptions(string[] options) => Handle = Native.GDALInfoOptionsNew(Native.List(options ?? new string[0]), IntPtr.Zero);
        public void Dispose() { Native.GDALInfoOptionsFree(Handle); Handle = IntPtr.Zero; }
    }

    public class GDALWarpAppOptions : IDisposable
    {
        internal IntPtr Handle;
        public GDALWarpAppOptions(string[] options)
        {
            Handle = Native.GDALWarpAppOptionsNew(Native.List(options ?? new string[0]), IntPtr.Zero);
            if (Handle == IntPtr.Zero) throw Native.Error("GDALWarpAppOptions");
        }
        public void Dispose() { Native.GDALWarpAppOptionsFree(Handle); Handle = IntPtr.Zero; }
    }

    public class GDALDEMProcessingOptions : IDisposable
    {
        internal IntPtr Handle;
        public GDALDEMProcessingOptions(string[] options)
        {
            Handle = Native.GDALDEMProcessingOptionsNew(Native.List(options ?? new string[0]), IntPtr.Zero);
            if (Handle == IntPtr.Zero) throw Native.Error("GDALDEMProcessingOptions");
        }
        public void Dispose() { Native.GDALDEMProcessingOptionsFree(Handle); Handle = IntPtr.Zero; }
    }

    public class Driver
    {
        private readonly IntPtr m_handle;
        internal Driver(IntPtr handle) => m_handle = handle;

        /// <summary>
        /// As in Warp, this stub ignores data and hands the callback a zero data pointer, unlike
        /// the GDAL binding, which passes the string through.
        /// </summary>
        public Dataset CreateCopy(string name, Dataset src, int strict, string[] options, Gdal.GDALProgressFuncDelegate callback, string data)
        {
            var h = Native.GDALCreateCopy(m_handle, name, src.Handle, strict, Native.List(options), callback, IntPtr.Zero);
            GC.KeepAlive(callback);
            return h == IntPtr.Zero ? null : new Dataset(h);
        }
    }

    public class Dataset : IDisposable
    {
        internal IntPtr Handle;
        /// <summary>Kept alive while a warped view reads from it.</summary>
        internal Dataset Source;

        internal Dataset(IntPtr handle) => Handle = handle;

        public int RasterXSize => Native.GDALGetRasterXSize(Handle);
        public int RasterYSize => Native.GDALGetRasterYSize(Handle);
        public int RasterCount => Native.GDALGetRasterCount(Handle);

        public void GetGeoTransform(double[] transform)
        {
            if (Native.GDALGetGeoTransform(Handle, transform) != 0)
            {
                // GDAL's default when the dataset has none.
                transform[0] = 0; transform[1] = 1; transform[2] = 0; transform[3] = 0; transform[4] = 0; transform[5] = 1;
            }
        }

        public int SetGeoTransform(double[] transform) => Native.GDALSetGeoTransform(Handle, transform);

        public string GetProjection() => Native.Str(Native.GDALGetProjectionRef(Handle));

        public string GetProjectionRef() => GetProjection();

        public int SetProjection(string wkt) => Native.GDALSetProjection(Handle, wkt);

        public void FlushCache() => Native.GDALFlushCache(Handle);

        public string GetMetadataItem(string name, string domain) => Native.Str(Native.GDALGetMetadataItem(Handle, name, domain));

        /// <summary>Reads 8-bit pixels of the given bands into buffer (GDALDatasetRasterIO).</summary>
        public int ReadRaster(int xOff, int yOff, int xSize, int ySize, byte[] buffer, int bufXSize, int bufYSize,
                              int bandCount, int[] bandMap, int pixelSpace, int lineSpace, int bandSpace) =>
            Native.GDALDatasetRasterIO(Handle, 0, xOff, yOff, xSize, ySize, buffer, bufXSize, bufYSize, 1, bandCount, bandMap,
                pixelSpace, lineSpace, bandSpace);

        public void Dispose()
        {
            if (Handle != IntPtr.Zero) Native.GDALClose(Handle);
            Handle = IntPtr.Zero;
            Source?.Dispose();
            Source = null;
        }
    }
}
