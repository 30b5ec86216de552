// Stand-in for the OSGeo.OGR C# binding (ogr_csharp): vector data sources, layers, features and geometries over libgdal32.
using System;
using OSGeo.OSR;

namespace OSGeo.OGR
{
    public enum wkbGeometryType
    {
        wkbUnknown = 0, wkbPoint = 1, wkbLineString = 2, wkbPolygon = 3, wkbMultiPoint = 4, wkbMultiLineString = 5,
        wkbMultiPolygon = 6, wkbGeometryCollection = 7, wkbNone = 100, wkbLinearRing = 101,
        wkbPoint25D = -2147483647, wkbLineString25D = -2147483646, wkbPolygon25D = -2147483645, wkbMultiPoint25D = -2147483644,
        wkbMultiLineString25D = -2147483643, wkbMultiPolygon25D = -2147483642, wkbGeometryCollection25D = -2147483641
    }

    /// <summary>
    /// Only some OGR field types are named, with OGR's own numbers. A list, binary or wide-string
    /// field, which the binding's enum names, comes back from GetFieldType here as an unnamed
    /// FieldType value.
    /// </summary>
    public enum FieldType { OFTInteger = 0, OFTReal = 2, OFTString = 4, OFTDate = 9, OFTTime = 10, OFTDateTime = 11, OFTInteger64 = 12 }

    public static class Ogr
    {
        public static void RegisterAll() => Native.OGRRegisterAll();

        public static DataSource Open(string name, int update)
        {
            var h = Native.OGROpen(name, update, IntPtr.Zero);
            return h == IntPtr.Zero ? null : new DataSource(h);
        }

        public static Driver GetDriverByName(string name)
        {
            var h = Native.OGRGetDriverByName(name);
            return h == IntPtr.Zero ? null : new Driver(h);
        }
    }

    public class Driver
    {
        private readonly IntPtr m_handle;
        internal Driver(IntPtr handle) => m_handle = handle;

        public DataSource CreateDataSource(string name, string[] options)
        {
            var h = Native.OGR_Dr_CreateDataSource(m_handle, name, Native.List(options));
            return h == IntPtr.Zero ? null : new DataSource(h);
        }
    }

    /// <summary>
    /// This wrapper has no finalizer, and neither do the other disposable wrappers in this stub.
    /// The SWIG-generated binding classes free an owned handle when they are collected; here a
    /// handle is freed only by Dispose.
    /// </summary>
    public class DataSource : IDisposable
    {
        private IntPtr m_handle;
        internal DataSource(IntPtr handle) => m_handle = handle;

        public int GetLayerCount() => Native.OGR_DS_GetLayerCount(m_handle);

        /// <summary>
        /// An index out of range gives a Layer over a zero handle, not null as in the binding.
        /// GetFieldDefn below does the same for a bad field index.
        /// </summary>
        public Layer GetLayerByIndex(int i) => new Layer(Native.OGR_DS_GetLayer(m_handle, i));

        public Layer CreateLayer(string name, SpatialReference srs, wkbGeometryType type, string[] options)
        {
            var h = Native.OGR_DS_CreateLayer(m_handle, name, srs?.Handle ?? IntPtr.Zero, (int)type, Native.List(options));
            return h == IntPtr.Zero ? null : new Layer(h);
        }

        public void Dispose()
        {
            if (m_handle != IntPtr.Zero) Native.OGR_DS_Destroy(m_handle);
            m_handle = IntPtr.Zero;
        }
    }

    /// <summary>A layer belongs to its data source, which frees it.</summary>
    public class Layer
    {
        private readonly IntPtr m_handle;
        internal Layer(IntPtr handle) => m_handle = handle;

        public string GetName() => Native.Str(Native.OGR_L_GetName(m_handle));

        public FeatureDefn GetLayerDefn() => new FeatureDefn(Native.OGR_L_GetLayerDefn(m_handle));

        public SpatialReference GetSpatialRef()
        {
            var h = Native.OGR_L_GetSpatialRef(m_handle);
            return h == IntPtr.Zero ? null : new SpatialReference(Native.OSRClone(h));
        }

        public void ResetReading() => Native.OGR_L_ResetReading(m_handle);

        public Feature GetNextFeature()
        {
            var h = Native.OGR_L_GetNextFeature(m_handle);
            return h == IntPtr.Zero ? null : new Feature(h);
        }

        public int CreateField(FieldDefn field, int approx) => Native.OGR_L_CreateField(m_handle, field.Handle, approx);

        public int CreateFeature(Feature feature) => Native.OGR_L_CreateFeature(m_handle, feature.Handle);
    }

    public class FeatureDefn
    {
        internal readonly IntPtr Handle;
        internal FeatureDefn(IntPtr handle) => Handle = handle;

        public int GetFieldCount() => Native.OGR_FD_GetFieldCount(Handle);

        public FieldDefn GetFieldDefn(int i) => new FieldDefn(Native.OGR_FD_GetFieldDefn(Handle, i), false);
    }

    public class FieldDefn : IDisposable
    {
        internal IntPtr Handle;
        private readonly bool m_owned;

        public FieldDefn(string name, FieldType type) : this(Native.OGR_Fld_Create(name, (int)type), true) { }

        internal FieldDefn(IntPtr handle, bool owned)
        {
            Handle = handle;
            m_owned = owned;
        }

        public string GetName() => Native.Str(Native.OGR_Fld_GetNameRef(Handle));

        public FieldType GetFieldType() => (FieldType)Native.OGR_Fld_GetType(Handle);

        public void Dispose()
        {
            if (m_owned && Handle != IntPtr.Zero) Native.OGR_Fld_Destroy(Handle);
            Handle = IntPtr.Zero;
        }
    }

    public class Feature : IDisposable
    {
        internal IntPtr Handle;

        public Feature(FeatureDefn defn) => Handle = Native.OGR_F_Create(defn.Handle);

        internal Feature(IntPtr handle) => Handle = handle;

        /// <summary>The geometry stays owned by the feature.</summary>
        public Geometry GetGeometryRef()
        {
            var h = Native.OGR_F_GetGeometryRef(Handle);
            return h == IntPtr.Zero ? null : new Geometry(h, false);
        }

        /// <summary>Copies the geometry into the feature.</summary>
        public int SetGeometry(Geometry geom) => Native.OGR_F_SetGeometry(Handle, geom.Handle);

        public bool IsFieldSetAndNotNull(int i) => Native.OGR_F_IsFieldSetAndNotNull(Handle, i) != 0;

        public string GetFieldAsString(int i) => Native.Str(Native.OGR_F_GetFieldAsString(Handle, i));

        public int GetFieldAsInteger(int i) => Native.OGR_F_GetFieldAsInteger(Handle, i);

        public long GetFieldAsInteger64(int i) => Native.OGR_F_GetFieldAsInteger64(Handle, i);

        public double GetFieldAsDouble(int i) => Native.OGR_F_GetFieldAsDouble(Handle, i);

        public void SetField(int i, string value) => Native.OGR_F_SetFieldString(Handle, i, value);

        public void SetField(int i, int value) => Native.OGR_F_SetFieldInteger(Handle, i, value);

        public void SetField(int i, double value) => Native.OGR_F_SetFieldDouble(Handle, i, value);

        public void SetField(string name, string value) => Native.OGR_F_SetFieldString(Handle, Native.OGR_F_GetFieldIndex(Handle, name), value);

        public void SetField(string name, int value) => Native.OGR_F_SetFieldInteger(Handle, Native.OGR_F_GetFieldIndex(Handle, name), value);

        public void SetField(string name, double value) => Native.OGR_F_SetFieldDouble(Handle, Native.OGR_F_GetFieldIndex(Handle, name), value);

        public void Dispose()
        {
            if (Handle != IntPtr.Zero) Native.OGR_F_Destroy(Handle);
            Handle = IntPtr.Zero;
        }
    }

    public class Geometry : IDisposable
    {
        internal IntPtr Handle;
        private bool m_owned;

        public Geometry(wkbGeometryType type) : this(Native.OGR_G_CreateGeometry((int)type), true) { }

        internal Geometry(IntPtr handle, bool owned)
        {
            Handle = handle;
            m_owned = owned;
        }

        public wkbGeometryType GetGeometryType() => (wkbGeometryType)Native.OGR_G_GetGeometryType(Handle);

        public int GetGeometryCount() => Native.OGR_G_GetGeometryCount(Handle);

        /// <summary>The part stays owned by this geometry.</summary>
        public Geometry GetGeometryRef(int i) => new Geometry(Native.OGR_G_GetGeometryRef(Handle, i), false);


        /// <summary>Hands other over to this geometry.</summary>
        public int AddGeometryDirectly(Geometry other)
        {
            other.m_owned = false;
            return Native.OGR_G_AddGeometryDirectly(Handle, other.Handle);
        }

        public int GetPointCount() => Native.OGR_G_GetPointCount(Handle);

        public void GetPoint(int i, double[] point)
        {
            Native.OGR_G_GetPoint(Handle, i, out point[0], out point[1], out var z);
            if (point.Length > 2) point[2] = z;
        }

        public void SetPoint_2D(int i, double x, double y) => Native.OGR_G_SetPoint_2D(Handle, i, x, y);

        public void AddPoint_2D(double x, double y) => Native.OGR_G_AddPoint_2D(Handle, x, y);

        public void CloseRings() => Native.OGR_G_CloseRings(Handle);

        public void AssignSpatialReference(SpatialReference srs) => Native.OGR_G_AssignSpatialReference(Handle, srs?.Handle ?? IntPtr.Zero);

        public SpatialReference GetSpatialReference()
        {
            var h = Native.OGR_G_GetSpatialReference(Handle);
            return h == IntPtr.Zero ? null : new SpatialReference(Native.OSRClone(h));
        }

        public int TransformTo(SpatialReference srs) => Native.OGR_G_TransformTo(Handle, srs.Handle);

        public void Dispose()
        {
            if (m_owned && Handle != IntPtr.Zero) Native.OGR_G_DestroyGeometry(Handle);
            Handle = IntPtr.Zero;
        }
    }
}
