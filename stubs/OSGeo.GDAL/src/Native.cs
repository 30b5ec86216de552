// Stand-in for the OSGeo.GDAL/OGR/OSR C# bindings: P/Invokes into Debian's libgdal32 C API.
using System;
using System.Runtime.InteropServices;

namespace OSGeo
{
    internal static class Native
    {
        /// <summary>
        /// Each DllImport here declares no CharSet, so .NET's default ANSI marshaling applies to
        /// every string argument and to Str's reads.
        /// </summary>
        private const string Lib = "libgdal.so.32";

        [DllImport(Lib)] public static extern void GDALAllRegister();
        [DllImport(Lib)] public static extern void OGRRegisterAll();
        [DllImport(Lib)] public static extern IntPtr GDALVersionInfo(string request);
        [DllImport(Lib)] public static extern IntPtr GDALOpen(string name, int access);
        [DllImport(Lib)] public static extern void GDALClose(IntPtr ds);
        [DllImport(Lib)] public static extern int GDALGetRasterXSize(IntPtr ds);
        [DllImport(Lib)] public static extern int GDALGetRasterYSize(IntPtr ds);
        [DllImport(Lib)] public static extern int GDALGetRasterCount(IntPtr ds);
        [DllImport(Lib)] public static extern int GDALGetGeoTransform(IntPtr ds, double[] transform);
        [DllImport(Lib)] public static extern int GDALSetGeoTransform(IntPtr ds, double[] transform);
        [DllImport(Lib)] public static extern IntPtr GDALGetProjectionRef(IntPtr ds);
        [DllImport(Lib)] public static extern int GDALSetProjection(IntPtr ds, string wkt);
        [DllImport(Lib)] public static extern void GDALFlushCache(IntPtr ds);
        [DllImport(Lib)] public static extern IntPtr GDALGetMetadataItem(IntPtr obj, string name, string domain);
        [DllImport(Lib)] public static extern IntPtr GDALGetDriverByName(string name);
        [DllImport(Lib)] public static extern IntPtr GDALCreateCopy(IntPtr driver, string name, IntPtr src, int strict, string[] options, GDAL.Gdal.GDALProgressFuncDelegate progress, IntPtr data);
        [DllImport(Lib)] public static extern int GDALDatasetRasterIO(IntPtr ds, int rw, int xOff, int yOff, int xSize, int ySize, byte[] buffer,
            int bufXSize, int bufYSize, int type, int bandCount, int[] bands, int pixelSpace, int lineSpace, int bandSpace);
        [DllImport(Lib)] public static extern IntPtr GDALAutoCreateWarpedVRT(IntPtr src, string srcWkt, string dstWkt, int resample, double maxError, IntPtr options);
        [DllImport(Lib)] public static extern IntPtr GDALInfoOptionsNew(string[] argv, IntPtr binary);
        [DllImport(Lib)] public static extern void GDALInfoOptionsFree(IntPtr options);
        [DllImport(Lib)] public static extern IntPtr GDALInfo(IntPtr ds, IntPtr options);
        [DllImport(Lib)] public static extern IntPtr GDALWarpAppOptionsNew(string[] argv, IntPtr binary);
        [DllImport(Lib)] public static extern void GDALWarpAppOptionsSetProgress(IntPtr options, GDAL.Gdal.GDALProgressFuncDelegate progress, IntPtr data);
        [DllImport(Lib)] public static extern void GDALWarpAppOptionsFree(IntPtr options);
        [DllImport(Lib)] public static extern IntPtr GDALWarp(string dest, IntPtr destDS, int count, IntPtr[] src, IntPtr options, out int usageError);
        [DllImport(Lib)] public static extern IntPtr GDALDEMProcessingOptionsNew(string[] argv, IntPtr binary);
        [DllImport(Lib)] public static extern void GDALDEMProcessingOptionsSetProgress(IntPtr options, GDAL.Gdal.GDALProgressFuncDelegate progress, IntPtr data);
        [DllImport(Lib)] public static extern void GDALDEMProcessingOptionsFree(IntPtr options);
        [DllImport(Lib)] public static extern IntPtr GDALDEMProcessing(string dest, IntPtr src, string processing, string colorFile, IntPtr options, out int usageError);
        [DllImport(Lib)] public static extern void VSIFree(IntPtr p);
        [DllImport(Lib)] public static extern IntPtr CPLGetLastErrorMsg();

        // OGR
        [DllImport(Lib)] public static extern IntPtr OGROpen(string name, int update, IntPtr driver);
        [DllImport(Lib)] public static extern IntPtr OGRGetDriverByName(string name);
        [DllImport(Lib)] public static extern IntPtr OGR_Dr_CreateDataSource(IntPtr driver, string name, string[] options);
        [DllImport(Lib)] public static extern void OGR_DS_Destroy(IntPtr ds);
        [DllImport(Lib)] public static extern int OGR_DS_GetLayerCount(IntPtr ds);
        [DllImport(Lib)] public static extern IntPtr OGR_DS_GetLayer(IntPtr ds, int i);
        [DllImport(Lib)] public static extern IntPtr OGR_DS_CreateLayer(IntPtr ds, string name, IntPtr srs, int type, string[] options);
        [DllImport(Lib)] public static extern IntPtr OGR_L_GetName(IntPtr layer);
        [DllImport(Lib)] public static extern IntPtr OGR_L_GetLayerDefn(IntPtr layer);
        [DllImport(Lib)] public static extern IntPtr OGR_L_GetSpatialRef(IntPtr layer);
        [DllImport(Lib)] public static extern void OGR_L_ResetReading(IntPtr layer);
        [DllImport(Lib)] public static extern IntPtr OGR_L_GetNextFeature(IntPtr layer);
        [DllImport(Lib)] public static extern int OGR_L_CreateField(IntPtr layer, IntPtr field, int approx);
        [DllImport(Lib)] public static extern int OGR_L_CreateFeature(IntPtr layer, IntPtr feature);
        [DllImport(Lib)] public static extern int OGR_FD_GetFieldCount(IntPtr defn);
        [DllImport(Lib)] public static extern IntPtr OGR_FD_GetFieldDefn(IntPtr defn, int i);
        [DllImport(Lib)] public static extern IntPtr OGR_Fld_Create(string name, int type);
        [DllImport(Lib)] public static extern void OGR_Fld_Destroy(IntPtr field);
        [DllImport(Lib)] public static extern IntPtr OGR_Fld_GetNameRef(IntPtr field);
        [DllImport(Lib)] public static extern int OGR_Fld_GetType(IntPtr field);
        [DllImport(Lib)] public static extern IntPtr OGR_F_Create(IntPtr defn);
        [DllImport(Lib)] public static extern void OGR_F_Destroy(IntPtr feature);
        [DllImport(Lib)] public static extern IntPtr OGR_F_GetGeometryRef(IntPtr feature);
        [DllImport(Lib)] public static extern int OGR_F_SetGeometry(IntPtr feature, IntPtr geom);
        [DllImport(Lib)] public static extern int OGR_F_IsFieldSetAndNotNull(IntPtr feature, int i);
        [DllImport(Lib)] public static extern IntPtr OGR_F_GetFieldAsString(IntPtr feature, int i);
        [DllImport(Lib)] public static extern int OGR_F_GetFieldAsInteger(IntPtr feature, int i);
        [DllImport(Lib)] public static extern long OGR_F_GetFieldAsInteger64(IntPtr feature, int i);
        [DllImport(Lib)] public static extern double OGR_F_GetFieldAsDouble(IntPtr feature, int i);
        [DllImport(Lib)] public static extern int OGR_F_GetFieldIndex(IntPtr feature, string name);
        [DllImport(Lib)] public static extern void OGR_F_SetFieldString(IntPtr feature, int i, string value);
        [DllImport(Lib)] public static extern void OGR_F_SetFieldInteger(IntPtr feature, int i, int value);
        [DllImport(Lib)] public static extern void OGR_F_SetFieldDouble(IntPtr feature, int i, double value);
        [DllImport(Lib)] public static extern IntPtr OGR_G_CreateGeometry(int type);
        [DllImport(Lib)] public static extern void OGR_G_DestroyGeometry(IntPtr geom);
        [DllImport(Lib)] public static extern int OGR_G_GetGeometryType(IntPtr geom);
        [DllImport(Lib)] public static extern int OGR_G_GetGeometryCount(IntPtr geom);
        [DllImport(Lib)] public static extern IntPtr OGR_G_GetGeometryRef(IntPtr geom, int i);
        [DllImport(Lib)] public static extern int OGR_G_AddGeometryDirectly(IntPtr geom, IntPtr other);
        [DllImport(Lib)] public static extern int OGR_G_GetPointCount(IntPtr geom);
        [DllImport(Lib)] public static extern void OGR_G_GetPoint(IntPtr geom, int i, out double x, out double y, out double z);
        [DllImport(Lib)] public static extern void OGR_G_SetPoint_2D(IntPtr geom, int i, double x, double y);
        [DllImport(Lib)] public static extern void OGR_G_AddPoint_2D(IntPtr geom, double x, double y);
        [DllImport(Lib)] public static extern void OGR_G_CloseRings(IntPtr geom);
        [DllImport(Lib)] public static extern void OGR_G_AssignSpatialReference(IntPtr geom, IntPtr srs);
        [DllImport(Lib)] public static extern IntPtr OGR_G_GetSpatialReference(IntPtr geom);
        [DllImport(Lib)] public static extern int OGR_G_TransformTo(IntPtr geom, IntPtr srs);

        // OSR
        [DllImport(Lib)] public static extern IntPtr OSRNewSpatialReference(string wkt);
        [DllImport(Lib)] public static extern void OSRRelease(IntPtr srs);
        [DllImport(Lib)] public static extern IntPtr OSRClone(IntPtr srs);
        [DllImport(Lib)] public static extern int OSRImportFromEPSG(IntPtr srs, int code);
        [DllImport(Lib)] public static extern int OSRExportToWkt(IntPtr srs, out IntPtr wkt);
        [DllImport(Lib)] public static extern double OSRGetLinearUnits(IntPtr srs, out IntPtr name);
        [DllImport(Lib)] public static extern IntPtr OSRGetAuthorityCode(IntPtr srs, string key);
        [DllImport(Lib)] public static extern int OSRAutoIdentifyEPSG(IntPtr srs);
        [DllImport(Lib)] public static extern int OSRIsGeographic(IntPtr srs);
        [DllImport(Lib)] public static extern void OSRSetAxisMappingStrategy(IntPtr srs, int strategy);
        [DllImport(Lib)] public static extern IntPtr OCTNewCoordinateTransformation(IntPtr src, IntPtr dst);
        [DllImport(Lib)] public static extern void OCTDestroyCoordinateTransformation(IntPtr ct);
        [DllImport(Lib)] public static extern int OCTTransform(IntPtr ct, int count, double[] x, double[] y, double[] z);

        /// <summary>
        /// Str copies without freeing, for strings the library keeps, such as those from
        /// GDALGetProjectionRef, OGR_L_GetName or CPLGetLastErrorMsg. A null pointer gives null,
        /// not an empty string.
        /// </summary>
        public static string Str(IntPtr p) => p == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(p);

        /// <summary>Reads and frees a string the library allocated.</summary>
        public static string TakeStr(IntPtr p)
        {
            var s = Str(p);
            // The copy is taken first, then freed with VSIFree. That is what CPLFree expands to,
            // and it is the call the C API asks for on strings returned by OSRExportToWkt or
            // GDALInfo.
            if (p != IntPtr.Zero) VSIFree(p);
            return s;
        }

        /// <summary>Adds the null that ends a C string list.</summary>
        public static string[] List(string[] items)
        {
            if (items == null) return null;
            // The added last slot keeps the array default of null, so {"A", "B"} becomes {"A",
            // "B", null}. Marshaled as a string array, that null is the pointer that ends the C
            // list.
            var list = new string[items.Length + 1];
            items.CopyTo(list, 0);
            return list;
        }

        /// <summary>
        /// The message joins the caller's label with GDAL's last error text, for example
        /// "TransformPoint: " followed by that text. The exception is only built and returned here,
        /// so each caller writes the throw itself.
        /// </summary>
        public static Exception Error(string what) => new ApplicationException(what + ": " + Str(CPLGetLastErrorMsg()));
    }
}
