using System;
using System.Net;
using System.Xml.Serialization;

namespace PrideLix.UpdateLib
{
    /// <summary>
    /// A labelled address an update channel, manifest or package is fetched from.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = ManifestType.XmlNamespace)]
    public class UrlType
    {
        public UrlType()
        {
        }

        public UrlType(string url, string label)
        {
            Url = url;
            Label = label;
        }

        [XmlAttribute]
        public string Url { get; set; }

        [XmlAttribute]
        public string Label { get; set; }

        /// <summary>
        /// Downloads the address into path; false (traced) when the server or the write fails.
        /// </summary>
        public bool DownloadFile(string path)
        {
            try
            {
                using (var client = new WebClient())
                    client.DownloadFile(Url, path);
                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError("UrlType.DownloadFile: Error downloading \"{0}\":\r\n{1}", Url, e);
                return false;
            }
        }

        public override string ToString() => Label ?? Url;
    }
}
