using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace PrideLix.Utility
{
    /// <summary>
    /// Well-known folders and "{Token}" path expansion. {CommonApplicationData}, {ApplicationData},
    /// {MyDocuments} and {ApplicationDirectory} are registered from the start; others through Register.
    /// </summary>
    public static class Paths
    {
        private static readonly Dictionary<string, string> s_tokens = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        static Paths()
        {
            Register("{CommonApplicationData}", CommonApplicationData);
            Register("{ApplicationData}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            Register("{MyDocuments}", MyDocuments);
            Register("{ApplicationDirectory}", ApplicationDirectory);
        }

        /// <summary>
        /// The program's shared data folder (under the user's local data folder on Mono, where the
        /// common one is not writable).
        /// </summary>
        public static string CommonApplicationData => Path.Combine(Environment.GetFolderPath(OS.IsRunningOnMono
            ? Environment.SpecialFolder.LocalApplicationData
            : Environment.SpecialFolder.CommonApplicationData), "PrideLix", "TalsaTor");

        public static string MyDocuments => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        public static string ApplicationDirectory => AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        /// <summary>
        /// Registers (or replaces) the folder a token such as "{TalsaTorMaps}" expands to.
        /// </summary>
        public static void Register(string token, string path)
        {
            lock (s_tokens) s_tokens[token] = path;
        }

        /// <summary>
        /// Replaces the registered tokens in path, also those inside registered folders; unknown
        /// tokens stay as they are.
        /// </summary>
        public static string Expand(this string path)
        {
            if (string.IsNullOrEmpty(path)) return path;
            lock (s_tokens)
            {
                for (var pass = 0; pass < 8 && path.Contains("{"); pass++)
                {
                    var expanded = Regex.Replace(path, @"\{\w+\}", m => s_tokens.TryGetValue(m.Value, out var value) ? value : m.Value);
                    if (expanded == path) break;
                    path = expanded;
                }
            }
            return path;
        }
    }
}
