/*
 * Queries WMI on the local machine for Plug and Play devices and keeps those whose caption
 * contains "(COM". Each match becomes a PortInfo whose Name is the port name cut from the caption
 * and whose Description is the whole caption. Because Retrieve is marked obsolete with the error
 * flag set, any call to it fails to compile.
 */
using System;
using System.Management;
using System.Windows;

using PrideLix.Serial;
using System.Windows.Forms;

namespace PrideLix.Serial
{
    public static class GetPortInfo
    {
        [Obsolete("This method is obsolete. Call CallNewMethod instead.", true)]
        public static PortInfoList Retrieve()
        {
            PortInfoList retval = new PortInfoList();

            string desc = null;
            ConnectionOptions connectionOptions = ProcessConnection.ProcessConnectionOptions();
            ManagementScope connectionScope = ProcessConnection.ConnectionScope( Environment.MachineName, connectionOptions, @"\root\CIMV2" );
            ObjectQuery objectQuery = new ObjectQuery();
            // ConfigManagerErrorCode = 0 keeps only devices that report no configuration error, so
            // disabled or failing ports are not listed.
            objectQuery.QueryString = "SELECT * FROM Win32_PnPEntity WHERE ConfigManagerErrorCode = 0";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher( connectionScope, objectQuery );

            using(searcher)
            {
                foreach(ManagementObject share in searcher.Get())
                {
                    if(share != null)
                    {
                        object caption = share["Caption"];
                        if(caption != null)
                        {
                            desc = caption.ToString();
                            if(desc.Contains("(COM"))
                            {
                                PortInfo pi = new PortInfo();
                                // The last "(COM" is used, so a caption such as "USB Serial Port
                                // (COM3)" yields "(COM3)", and stripping both parentheses leaves
                                // "COM3".
                                pi.Name = desc.Substring(desc.LastIndexOf("(COM")).Replace("(", string.Empty).Replace(")", string.Empty);
                                pi.Description = desc;
                                retval.Add(pi);
                            }
                        }
                    }
                }
            }
            return retval;
        }
    }
}
