namespace TalsaTor.Features
{
    /// <summary>
    /// The EXIF property ids read from pictures (System.Drawing PropertyItem.Id).
    /// </summary>
    internal enum EXIFTags
    {
        GpsLatitudeRef = 0x0001,
        GpsLatitute = 0x0002,
        GpsLongitudeRef = 0x0003,
        GpsLongitude = 0x0004,
        GpsAltitudeRef = 0x0005,
        GpsAltitude = 0x0006,
        DateTaken = 0x9003
    }
}
