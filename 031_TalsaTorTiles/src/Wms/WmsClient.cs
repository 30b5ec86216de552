using System;
using System.Collections.Generic;
using System.Net;

namespace TalsaTor.Tiles.Wms
{
    /// <summary>
    /// Requests one map image from a WMS server (GetMap).
    /// </summary>
    public class WmsClient
    {
        private readonly Uri m_url;
        private readonly IDictionary<string, string> m_parameters;

        /// <param name="url">The service URL, which may carry its own query parameters.</param>
        /// <param name="parameters">GetMap parameters (bbox, width, height, srs, format, layers, transparent).</param>
        public WmsClient(Uri url, IDictionary<string, string> parameters)
        {
            m_url = url;
            m_parameters = parameters;
        }

        /// <summary>The image bytes; throws when the server answers with something other than an image.</summary>
        public byte[] Fetch()
        {
            var builder = new UriBuilder(m_url);
            var query = builder.GetQueryParams();
            query["SERVICE"] = "WMS";
            query["REQUEST"] = "GetMap";
            if (!query.ContainsKey("VERSION")) query["VERSION"] = "1.1.1";
            if (!query.ContainsKey("STYLES")) query["STYLES"] = "";
            foreach (var p in m_parameters)
                query[p.Key.ToUpper()] = p.Value;
            builder.SetQuery(query, true);

            using (var client = new WebClient())
            {
                var data = client.DownloadData(builder.Uri);
                var type = client.ResponseHeaders?[HttpResponseHeader.ContentType];
                if (type != null && !type.StartsWith("image", StringComparison.OrdinalIgnoreCase))
                    throw new WebException($"WMS error from {m_url.Host}: {System.Text.Encoding.UTF8.GetString(data)}");
                return data;
            }
        }
    }
}
