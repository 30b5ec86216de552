using System;
using System.Management;
using System.Text;
using System.Security.Cryptography;

namespace PrideLix.Licence
{
    /// <summary>
    /// Builds a machine fingerprint from WMI hardware properties read through System.Management, so
    /// it depends on Windows Management Instrumentation being available.
    /// </summary>
    public class Fingerprint
    {
        string m_value="";
        #region Operations

        #region Generate
        /// <summary>
        /// returns a licence fingerprint based on hardware
        /// </summary>
        public static string Generate()
        {
            string s = "";
            // Components, order and the " " divider all feed the encoded value. Changing any of
            // them changes every fingerprint, and fingerprints issued earlier will no longer
            // match. Video and MAC appear only in Details.
            s = string.Format("{0} {1} {2}", BiosId(" "), DiskId(" "), BaseId(" "));
            // ASCII encoding turns any non-ASCII character into '?'. Base64 is only an encoding,
            // so Decode recovers the text rather than the raw WMI values.
            return System.Convert.ToBase64String(Encoding.ASCII.GetBytes(s));
        }

        /// <summary>
        /// returns initial string that was used to create fingerprint.
        /// </summary>
        public static string Decode(string encodedFingerprint)
        {
            // Throws FormatException when the input is not valid Base64.
            return Encoding.ASCII.GetString(Convert.FromBase64String(encodedFingerprint));
        }
        #endregion

        #region Details
        /// <summary>
        /// Uses " // " dividers and adds video and MAC, so this text can never equal a decoded
        /// fingerprint.
        /// </summary>
        public string Details()
        {
            string str = "";
            str += string.Format("BIOS: \"{0}\"\r\n"
                , BiosId(" // "));
            str += string.Format("Disk: \"{0}\"\r\n"
                , DiskId(" // "));
            str += string.Format("Base: \"{0}\"\r\n"
                , BaseId(" // "));
            str += string.Format("Video: \"{0}\"\r\n"
                , VideoId(" // "));
            str += string.Format("MAC: \"{0}\""
                , MacId());
            return str;
        }
        #endregion

        #region Value
        /// <summary>
        /// Obtain the generated fingerprint
        /// </summary>
        public string Value
        {
            get
            {
                // Generate always returns a non-empty string, so the WMI queries run at most once
                // per instance and the result is cached.
                if (String.IsNullOrEmpty(m_value))
                    m_value = Generate();
                return m_value;
            }
        }
        #endregion

        #region Compare
        /// <summary>
        /// Exact ordinal match of the encoded strings: a change in any single hardware property
        /// makes two fingerprints differ.
        /// </summary>
        public static bool Compare(string a, string b)
        {
            return a == b;
        }
        #endregion
        #endregion

        #region Wmi & Host info

        /// <summary>
        /// Obtain a given WMI identifier
        /// </summary>
        /// <param name="wmiClass">The WMI class to examine</param>
        /// <param name="wmiProperty">The WMI class property to obtain</param>
        /// <param name="wmiMustBeTrue">A rule to filter WMIClass instances by</param>
        /// <returns>A string containing the identifiers of the target</returns>
        private static string Identifier(string wmiClass, string wmiProperty,
            string wmiMustBeTrue)
        {
            // Returns the property of the first instance whose filter property reads "True" and
            // whose target property is non-null. Returns an empty string when no instance
            // qualifies.
            var result = "";
            var mc = new ManagementClass(wmiClass);
            var moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Boolean WMI values stringify through bool.ToString as "True", so this match is
                // case-exact.
                if (mo[wmiMustBeTrue].ToString() == "True")
                {
                    //Only get the first one
                    if (mo[wmiProperty] == null) continue;
                    result = mo[wmiProperty].ToString();
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Obtain a given WMI identifier
        /// </summary>
        /// <param name="wmiClass">The WMI class to examine</param>
        /// <param name="wmiProperty">The WMI class property to obtain</param>
        /// <returns>A string containing the identifiers of the target</returns>
        private static string Identifier(string wmiClass, string wmiProperty)
        {
            // Takes the first instance with a non-null value. With several disks or boards, which
            // one wins depends on WMI enumeration order.
            var result = "";
            var mc = new ManagementClass(wmiClass);
            var moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                //Only get the first one
                if (mo[wmiProperty] == null) continue;
                result = mo[wmiProperty].ToString();
                break;
            }
            return result;
        }

        /// <summary>
        /// Generate a stable CPU id
        /// </summary>
        /// <returns>A string containing the first available id string for an CPU based on the following queries:
        /// Select UniqueId From Win32_Processor
        /// Select ProcessorId From Win32_Processor
        /// Select Name From Win32_Processor
        /// Select Manufacturer From Win32_Processor + Select MaxClockSpeed From Win32_Processor
        /// </returns>
        private string CpuId()
        {
            var retVal = Identifier("Win32_Processor", "UniqueId");
            if (!String.IsNullOrEmpty(retVal)) return retVal;


            //If no UniqueId, use ProcessorId
            retVal = Identifier("Win32_Processor", "ProcessorId");
            if (!String.IsNullOrEmpty(retVal)) return retVal;

            //If no ProcessorId, use Name
            retVal = Identifier("Win32_Processor", "Name");
            if (!String.IsNullOrEmpty(retVal)) return retVal;

            //If no Name, use Manufacturer
            retVal = Identifier("Win32_Processor", "Manufacturer");
            //Add clock speed for extra security
            retVal += Identifier("Win32_Processor", "MaxClockSpeed");
            return retVal;
        }


        private static string BiosId()
        {
            return BiosId("");
        }

        /// <summary>
        /// BIOS Identifier
        /// </summary>
        private static string BiosId(string divider)
        {
            // Each part is a separate WMI query. A missing property contributes an empty string
            // but its divider stays, so later parts keep their positions.
            return (Identifier("Win32_BIOS", "Manufacturer")
                    + divider + Identifier("Win32_BIOS", "SMBIOSBIOSVersion")
                    + divider + Identifier("Win32_BIOS", "IdentificationCode")
                    + divider + Identifier("Win32_BIOS", "SerialNumber")
                    + divider + Identifier("Win32_BIOS", "ReleaseDate")
                    + divider + Identifier("Win32_BIOS", "Version"));
        }

        private static string DiskId()
        {
            return DiskId("");
        }

        /// <summary>
        /// Main physical hard drive ID
        /// </summary>
        private static string DiskId(string divider)
        {
            return (Identifier("Win32_DiskDrive", "Model")
                    + divider + Identifier("Win32_DiskDrive", "Manufacturer")
                    + divider + Identifier("Win32_DiskDrive", "Signature")
                    + divider + Identifier("Win32_DiskDrive", "TotalHeads"));
        }

        private static string BaseId()
        {
            return BaseId("");
        }
        /// <summary>
        /// Motherboard ID
        /// </summary>
        private static string BaseId(string divider)
        {
            return (Identifier("Win32_BaseBoard", "Model")
                    + divider + Identifier("Win32_BaseBoard", "Manufacturer")
                    + divider + Identifier("Win32_BaseBoard", "Name")
                    + divider + Identifier("Win32_BaseBoard", "SerialNumber"));
        }
        private static string VideoId()
        {
            return VideoId("");
        }

        /// <summary>
        /// Primary video controller ID
        /// </summary>
        private static string VideoId(string divider)
        {
            return (Identifier("Win32_VideoController", "DriverVersion")
                    + divider + Identifier("Win32_VideoController", "Name"));
        }

        private static string MacId()
        {
            // The MAC comes from the first adapter whose IPEnabled is true.
            return Identifier("Win32_NetworkAdapterConfiguration", "MACAddress", "IPEnabled");
        }

        #endregion

        #region Formating
        /// <summary>
        /// Create a numeric hash based on some string using
        /// a position-weighted sum of its characters.
        /// </summary>
        /// <param name="text">string to be packed</param>
        /// <returns>An 8 character numeric hash string</returns>
        private static string Pack(string text)
        {
            var s = "";
            var nbr = 0;
            var tempnbr = 0;

            foreach (var t in text)
            {
                tempnbr++;
                var a = t;
                nbr += a * tempnbr;
            }

            //Make sure it is at least 8 chars long
            s = nbr.ToString() + "00000000";
            return s.Substring(0, 8);
        }
        #endregion
    }
}
