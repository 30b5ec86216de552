/*
 * Maps the library's serial-setting enums onto System.IO.Ports and System.Text values, and opens a
 * connected WMI scope for the port queries. The enum maps are stateless one-step conversions.
 * ProcessConnectionOptions builds the options that ConnectionScope hands to the scope before
 * connecting.
 */
using System.Management;
using System.Text;

namespace PrideLix.Serial
{
    /// <summary>
    /// Conversions from the settings' enums to System.IO.Ports and System.Text.
    /// </summary>
    public static class SerialExtensions
    {
        /// <summary>
        /// A plain numeric cast, so it depends on Parity's members keeping the same order as
        /// System.IO.Ports.Parity (none=0 through space=4); reordering the enum would silently
        /// change the parity chosen.
        /// </summary>
        public static System.IO.Ports.Parity ToParity(this Parity parity) => (System.IO.Ports.Parity)parity;

        /// <summary>
        /// Also a numeric cast: one=1, two=2 and onePointFive=3 match System.IO.Ports.StopBits,
        /// whose None (0) cannot be produced from this enum.
        /// </summary>
        public static System.IO.Ports.StopBits ToStopBits(this StopBits stopBits) => (System.IO.Ports.StopBits)stopBits;

        /// <summary>
        /// System.IO.Ports has no DSR/DTR handshake, so DsrDtr gives None.
        /// </summary>
        public static System.IO.Ports.Handshake ToHandShake(this Handshake handshake)
        {
            switch (handshake)
            {
                case Handshake.XonXoff:
                    return System.IO.Ports.Handshake.XOnXOff;
                case Handshake.CtsRts:
                    return System.IO.Ports.Handshake.RequestToSend;
                // Catches none, DsrDtr and any undefined enum value alike.
                default:
                    return System.IO.Ports.Handshake.None;
            }
        }

        public static Encoding ToEncoding(this EncodingType encoding)
        {
            switch (encoding)
            {
                case EncodingType.ASCII:
                    return Encoding.ASCII;
                case EncodingType.UTF8:
                    return Encoding.UTF8;
                case EncodingType.Unicode:
                    return Encoding.Unicode;
                default:
                    // Default and any value outside the named members fall through here.
                    return Encoding.Default;
            }
        }
    }

    /// <summary>
    /// WMI connection for the port queries.
    /// </summary>
    public static class ProcessConnection
    {
        public static ConnectionOptions ProcessConnectionOptions()
        {
            return new ConnectionOptions
            {
                Impersonation = ImpersonationLevel.Impersonate,
                Authentication = AuthenticationLevel.Default,
                EnablePrivileges = true,
            };
        }

        public static ManagementScope ConnectionScope(string machineName, ConnectionOptions options, string path)
        {
            // The path is appended straight after the machine name, so it must start with a
            // backslash: machine "." with path @"\root\cimv2" gives @"\\.\root\cimv2".
            var scope = new ManagementScope(@"\\" + machineName + path, options);
            // Connect throws if the namespace cannot be reached, so callers get either a connected
            // scope or an exception.
            scope.Connect();
            return scope;
        }
    }
}
