using System.IO;

namespace TalsaTor.Common
{
    /// <summary>
    /// File name helpers.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// A new, unused file name in the temporary folder: prefix, a unique part and the
        /// extension (given without the dot).
        /// </summary>
        public static string GetTempFileName(string prefix, string extension)
        {
            string path;
            do
                path = Path.Combine(Path.GetTempPath(), prefix + Path.GetRandomFileName().Replace(".", "") + "." + extension);
            while (File.Exists(path));
            return path;
        }
    }
}
