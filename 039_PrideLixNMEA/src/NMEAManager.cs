using System.Collections.Generic;
using PrideLix.Serial;

namespace PrideLix.NMEA
{
    /// <summary>
    /// Holds the shared interpreter and finds the serial ports that speak NMEA.
    /// </summary>
    public static class NMEAManager
    {
        private static readonly uint[] Bauds = { 4800, 9600 };

        public static NMEAInterpreter Interpreter { get; } = new NMEAInterpreter();

        /// <summary>
        /// Opens each serial port at the usual NMEA speeds and keeps those that send a valid
        /// sentence within timeout milliseconds.
        /// </summary>
        /// <param name="firstOnly">Stop at the first port found.</param>
        /// <param name="timeout">How long to listen on each port and speed.</param>
        public static List<PortType> DetectNMEAComPorts(bool firstOnly, int timeout)
        {
            var ports = new List<PortType>();
            foreach (var name in PortInfo.GetPorts(true))
            {
                foreach (var baud in Bauds)
                {
                    var interpreter = new NMEAInterpreter();
                    try
                    {
                        interpreter.Start(name, baud);
                        if (interpreter.SentenceSeen.Wait(timeout))
                        {
                            ports.Add(new PortType(name, baud));
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Trace.TraceVerbose("NMEAManager.DetectNMEAComPorts: {0} ({1}): {2}", name, baud, ex.Message);
                    }
                    finally
                    {
                        interpreter.Stop();
                    }
                }
                if (firstOnly && ports.Count > 0)
                    break;
            }
            return ports;
        }
    }
}
