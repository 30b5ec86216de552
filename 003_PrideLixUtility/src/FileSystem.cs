using System.IO;

namespace PrideLix.Utility
{
    /// <summary>
    /// File and folder operations that do nothing when the item is not there.
    /// </summary>
    public static class FileSystem
    {
        public static void DeleteFile(string path)
        {
            if (File.Exists(path)) File.Delete(path);
        }

        public static void DeleteDirectory(string path, bool recursive)
        {
            if (Directory.Exists(path)) Directory.Delete(path, recursive);
        }

        /// <summary>
        /// Deletes the files in a folder (and its subfolders when recursive); folders stay.
        /// </summary>
        public static void DeleteFiles(string directory, bool recursive)
        {
            if (!Directory.Exists(directory)) return;
            foreach (var file in Directory.GetFiles(directory, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                File.Delete(file);
        }

        /// <summary>
        /// As DeleteFiles, but files that cannot be deleted (still in use) are skipped.
        /// </summary>
        public static void DeleteTemporaryFiles(string directory, bool recursive)
        {
            if (!Directory.Exists(directory)) return;
            foreach (var file in Directory.GetFiles(directory, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                try { File.Delete(file); }
                catch (IOException) { }
                catch (System.UnauthorizedAccessException) { }
            }
        }

        /// <summary>
        /// Copies the files of source into target (with subfolders when recursive).
        /// </summary>
        public static void CopyDirectory(string source, string target, bool recursive, bool overwrite, bool createTarget)
        {
            if (!Directory.Exists(source)) return;
            if (createTarget) Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), overwrite);
            if (!recursive) return;
            foreach (var directory in Directory.GetDirectories(source))
                CopyDirectory(directory, Path.Combine(target, Path.GetFileName(directory)), true, overwrite, true);
        }
    }
}
