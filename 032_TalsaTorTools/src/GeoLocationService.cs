using System;
using System.Net;
using TalsaTor.Data;

namespace TalsaTor.Tools
{
    /// <summary>
    /// Looks up the location of an IP address with the service named by the setting
    /// <see cref="UrlSetting"/>; without that setting there is no lookup.
    /// </summary>
    public static class GeoLocationService
    {
        /// <summary>
        /// Settings field holding the service URL; the address is added as ?ip=...
        /// </summary>
        public const string UrlSetting = "GeoLocationServiceUrl";

        /// <summary>
        /// Gets the location of an IP address (empty for the caller's own address).
        /// </summary>
        /// <returns>The location, or null when no service is set or the lookup fails</returns>
        public static LocationInfo GetLocationInfo(string ipAddress)
        {
            var url = Configuration.Current.Settings.Fields.Get<string>(UrlSetting);
            if (string.IsNullOrEmpty(url)) return null;

            try
            {
                using (var client = new WebClient())
                    return LocationInfo.FromXml(client.DownloadString(url + "?ip=" + Uri.EscapeDataString(ipAddress ?? "")));
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("GeoLocationService.GetLocationInfo: lookup failed:\r\n{0}", ex);
                return null;
            }
        }
    }
}
