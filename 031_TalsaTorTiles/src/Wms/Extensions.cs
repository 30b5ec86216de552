/*
 * Converts a UriBuilder's query string to a string dictionary and back, so callers can read
 * parameters with GetQueryParams, change the dictionary, then write it with SetQuery. Values are
 * read as they stand, without URL decoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Web; // As much as I'd like to use the .NET 4.0 HttpValueCollection class, we'll need HttpUtility anyway, so just make this reference HttpUtility.UrlEncode instead.

namespace TalsaTor.Tiles.Wms
{
    static class Extensions
    {
        public static IDictionary<string, string> GetQueryParams(this UriBuilder self)
        {
            var result = new Dictionary<string, string>();
            string query = self.Query;
            // UriBuilder.Query includes the leading '?', so it is trimmed before splitting.
            if (!String.IsNullOrEmpty(query) && query.StartsWith("?"))
                query = query.TrimStart(new char[] { '?' });

            if (!String.IsNullOrEmpty(query))
            {
                foreach (var i in query.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Only the text between the first and second '=' is kept: "a=b=c" gives key
                    // "a" and value "b", while "a" alone gives an empty value.
                    var param = i.Split('=');
                    var key = param[0];
                    var value = param.Length > 1 ? param[1] : String.Empty;

                    // On a repeated key the first value wins, so "x=1&x=2" yields x = "1".
                    if (!result.ContainsKey(key))
                        result.Add(key, value);
                }
            }

            return result;
        }

        public static void SetQuery(this UriBuilder self, IDictionary<string, string> queryParams, bool urlEncodeValues)
        {
            var values = new List<string>();
            // A null dictionary clears the query. Keys are never encoded; values are encoded only
            // when urlEncodeValues is true.
            if (queryParams == null)
                self.Query = String.Empty;
            else
            {
                foreach (var i in queryParams)
                {
                    values.Add(i.Key + "=" + (urlEncodeValues ? HttpUtility.UrlEncode(i.Value) : i.Value));
                }
                self.Query = String.Join("&", values.ToArray());
            }
        }
    }
}
