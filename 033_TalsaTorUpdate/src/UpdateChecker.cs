/*
 * Downloads a channel's update manifest into a temp folder and deserializes it. The request URL
 * carries the configured key, the entry assembly's version and the channel name. TempPath is
 * settable shared state that decides where the file lands.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using PrideLix.Utility;
using PrideLix.UpdateLib;
using ICSharpCode.SharpZipLib.Zip;
using TalsaTor.Data;

namespace TalsaTor.Update
{
    public partial class UpdateChecker
    {

        /// <summary>
        /// Returns null when the download reports failure or leaves no file behind; otherwise
        /// returns the deserialized manifest.
        /// </summary>
        public static ManifestType GetManifest(PrideLix.UpdateLib.UrlType url, string name)
        {
            // The folder must exist before the download writes Manifest.xml into it.
            if(!Directory.Exists(TempPath))
                Directory.CreateDirectory(TempPath);

            // make this a manifest url
            var murl = new PrideLix.UpdateLib.UrlType($"{url.Url}/manifest.xml?key={Configuration.Current.Key}&version={AppVersion}&channel={name}", "");
            // where does it get saved? 
            var manPath = Path.Combine(TempPath, "Manifest.xml");
            // retrieve the manifest
            if(!murl.DownloadFile(manPath))
                return null;

            if(!File.Exists(manPath))
                return null;

            return Serializer.DeserializeFromFile<ManifestType>(manPath);
        }


        // local properties
        public static string TempPath { get; set; } = Path.Combine(Paths.Expand("{TalsaTorTemp}"), @"Update");
        /// <summary>
        /// Null when there is no entry assembly, so the query's version value is then empty.
        /// </summary>
        internal static Version AppVersion => Assembly.GetEntryAssembly()?.GetName()?.Version;


    }
}
