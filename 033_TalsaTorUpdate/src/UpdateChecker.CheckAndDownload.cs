using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using PrideLix.UpdateLib;
using PrideLix.Utility;

namespace TalsaTor.Update
{
    public partial class UpdateChecker
    {
        /// <summary>
        /// Raised with a message when a channel's manifest cannot be read.
        /// </summary>
        public static event EventHandler<string> ManifestError;

        public static event DownloadProgressChangedEventHandler DownloadProgressChanged;

        public static event AsyncCompletedEventHandler DownloadCompleted;

        /// <summary>
        /// The update the channel's manifest offers for the application (name null) or the named plugin
        /// assembly, when newer than version (the running application's when null); else null.
        /// </summary>
        public static UpdateType CheckForUpdate(UrlType url, string id, string name, Version version, Version appVersion)
        {
            var manifest = GetManifest(url, url.Label);
            if(manifest == null)
            {
                ManifestError?.Invoke(null, $"Could not read the update manifest from \"{url.Url}\"");
                return null;
            }

            var current = version ?? AppVersion;
            return manifest.Updates
                .Where(x => String.Equals(x.Name ?? "", name ?? "", StringComparison.OrdinalIgnoreCase))
                .Where(x => new Version(x.To).CompareTo(current) > 0)
                .OrderByDescending(x => new Version(x.To))
                .FirstOrDefault();
        }

        /// <summary>
        /// Downloads the update's package into directory (TempPath when null) and sets its LocalPath,
        /// reporting progress; a progress handler may cancel through the sending WebClient.
        /// </summary>
        public static void GetUpdate(UpdateType update, string directory = null)
        {
            directory = directory ?? TempPath;
            if(!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
            update.LocalPath = Path.Combine(directory, Path.GetFileName(new Uri(update.Url).LocalPath));

            using(var client = new WebClient())
            using(var done = new ManualResetEventSlim())
            {
                client.DownloadProgressChanged += (s, e) => DownloadProgressChanged?.Invoke(s, e);
                client.DownloadFileCompleted += (s, e) =>
                {
                    DownloadCompleted?.Invoke(s, e);
                    done.Set();
                };
                // started from a pool thread so the events never wait for a UI thread blocked below
                Task.Run(() => client.DownloadFileAsync(new Uri(update.Url), update.LocalPath)).Wait();
                done.Wait();
            }
        }

        /// <summary>
        /// Detaches every handler of the checker's events.
        /// </summary>
        public static void Clear()
        {
            ManifestError = null;
            DownloadProgressChanged = null;
            DownloadCompleted = null;
        }

        /// <summary>
        /// Deletes what earlier checks and downloads left in TempPath.
        /// </summary>
        public static void DeleteTemporaryFiles() => FileSystem.DeleteTemporaryFiles(TempPath, true);
    }
}
