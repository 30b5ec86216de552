// Stand-in for the OSGeo.OSR C# binding (osr_csharp): spatial references and transformations over libgdal32.
using System;

namespace OSGeo.OSR
{
    public enum AxisMappingStrategy { OAMS_TRADITIONAL_GIS_ORDER = 0, OAMS_AUTHORITY_COMPLIANT = 1, OAMS_CUSTOM = 2 }

    /// <summary>
    /// Neither this class nor CoordinateTransformation has a finalizer, unlike the binding's
    /// generated classes. A reference or transformation that is never disposed never releases its
    /// native handle.
    /// </summary>
    public class SpatialReference : IDisposable
    {
        internal IntPtr Handle;

        public SpatialReference(string wkt)
        {
            Handle = Native.OSRNewSpatialReference(string.IsNullOrEmpty(wkt) ? null : wkt);
        }

        internal SpatialReference(IntPtr handle) => Handle = handle;

        public int ImportFromEPSG(int code) => Native.OSRImportFromEPSG(Handle, code);


        public int ExportToWkt(out string wkt)
        {
            var err = Native.OSRExportToWkt(Handle, out var p);
            wkt = Native.TakeStr(p);
            return err;
        }

        public string GetLinearUnitsName()
        {
            Native.OSRGetLinearUnits(Handle, out var name);
            return Native.Str(name);
        }

        public string GetAuthorityCode(string key) => Native.Str(Native.OSRGetAuthorityCode(Handle, key));

        public int AutoIdentifyEPSG() => Native.OSRAutoIdentifyEPSG(Handle);

        public int IsGeographic() => Native.OSRIsGeographic(Handle);

        public void SetAxisMappingStrategy(AxisMappingStrategy strategy) => Native.OSRSetAxisMappingStrategy(Handle, (int)strategy);

        public void Dispose()
        {
            if (Handle != IntPtr.Zero) Native.OSRRelease(Handle);
            Handle = IntPtr.Zero;
        }
    }

    public class CoordinateTransformation : IDisposable
    {
        private IntPtr m_handle;

        public CoordinateTransformation(SpatialReference src, SpatialReference dst)
        {
            m_handle = Native.OCTNewCoordinateTransformation(src.Handle, dst.Handle);
            if (m_handle == IntPtr.Zero) throw Native.Error("CoordinateTransformation");
        }

        /// <summary>Transforms x, y (and z when given) in place.</summary>
        public void TransformPoint(double[] inout)
        {
            double[] x = { inout[0] }, y = { inout[1] }, z = { inout.Length > 2 ? inout[2] : 0 };
            if (Native.OCTTransform(m_handle, 1, x, y, z) == 0) throw Native.Error("TransformPoint");
            inout[0] = x[0];
            inout[1] = y[0];
            if (inout.Length > 2) inout[2] = z[0];
        }

        public void Dispose()
        {
            if (m_handle != IntPtr.Zero) Native.OCTDestroyCoordinateTransformation(m_handle);
            m_handle = IntPtr.Zero;
        }
    }
}
