/*
 * Image export kinds: bitmap, metafile and high resolution.
 */
namespace TalsaTor.Interfaces
{
    public enum ImageExportType
    {
        Bitmap,
        MetaFile,
        HighRes
    }
}
