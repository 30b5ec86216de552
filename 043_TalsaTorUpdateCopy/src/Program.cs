using System;
using System.IO;

namespace TalsaTor.Update.Copy
{
    /// <summary>
    /// Copy.exe "source" "target": copies the files and folders of the source folder into the target folder,
    /// overwriting, as 033's Utility.Copy asks when it installs a staged plugin package into {Plugins}.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                CopyDirectory(args[0], args[1]);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Copy: {0}", e.Message);
                return 1;
            }
        }

        private static void CopyDirectory(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (var directory in Directory.GetDirectories(source))
                CopyDirectory(directory, Path.Combine(target, Path.GetFileName(directory)));
        }
    }
}
