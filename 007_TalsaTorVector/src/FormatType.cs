namespace TalsaTor.Vector
{
    /// <summary>
    /// How an OGR format is stored: one file, a folder, a database or a service.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/VectorLayer/FormatInfo")]
    public enum FormatType
    {
        File,
        Directory,
        Database,
        Service
    }
}
