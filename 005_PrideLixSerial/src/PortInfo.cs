using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace PrideLix.Serial
{
    public class PortInfo
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public override string ToString() => Description ?? Name;

        /// <summary>
        /// The serial ports of this machine, by name; ordered by name when sorted is true.
        /// </summary>
        public static List<PortInfo> GetPortInfo(bool sorted)
        {
            return GetPorts(sorted).Select(x => new PortInfo { Name = x }).ToList();
        }

        /// <summary>
        /// The serial port names of this machine; ordered when sorted is true.
        /// </summary>
        public static string[] GetPorts(bool sorted)
        {
            var names = SerialPort.GetPortNames();
            if (sorted)
            {
                Array.Sort(names, StringComparer.OrdinalIgnoreCase);
            }
            return names;
        }
    }

    public class PortInfoList : List<PortInfo>
    {
    }
}
