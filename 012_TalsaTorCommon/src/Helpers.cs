using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace TalsaTor.Common
{
    /// <summary>
    /// Small helpers shared by the parts.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// True if both sequences hold equal items in the same order, or both are null.
        /// </summary>
        public static bool Compare<T>(IEnumerable<T> a, IEnumerable<T> b) => a == null || b == null ? a == null && b == null : a.SequenceEqual(b);

        /// <summary>
        /// Registers the program as the handler of "<paramref name="protocol"/>:" URLs under
        /// root\Software\Classes, so opening such a URL runs it with the URL as its argument.
        /// </summary>
        /// <param name="protocol">The URL scheme, without the colon.</param>
        /// <param name="application">The program's file name, shown as the handler's name.</param>
        /// <param name="description">The scheme's description, e.g. "URL:GeoURI".</param>
        /// <param name="executable">The program's full path.</param>
        /// <param name="icon">The icon path; empty for the program's own icon.</param>
        /// <param name="root">The registry hive, e.g. HKEY_CURRENT_USER.</param>
        /// <returns>True if registered, false if the registry could not be written.</returns>
        public static bool RegisterProtocolHandler(string protocol, string application, string description, string executable, string icon, RegistryKey root)
        {
            try
            {
                using (var key = root.CreateSubKey(@"Software\Classes\" + protocol))
                {
                    key.SetValue("", description);
                    key.SetValue("URL Protocol", "");
                    using (var iconKey = key.CreateSubKey("DefaultIcon"))
                        iconKey.SetValue("", string.IsNullOrEmpty(icon) ? executable + ",0" : icon);
                    using (var open = key.CreateSubKey(@"shell\open"))
                    {
                        open.SetValue("FriendlyAppName", application);
                        using (var command = open.CreateSubKey("command"))
                            command.SetValue("", "\"" + executable + "\" \"%1\"");
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Helpers.RegisterProtocolHandler: can't register \"{0}\":\r\n{1}", protocol, ex);
                return false;
            }
        }
    }
}
