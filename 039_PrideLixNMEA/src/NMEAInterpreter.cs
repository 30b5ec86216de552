/*
 * Turns a byte stream from a serial or TCP source into NMEA events. Start opens a device through
 * the port manager and hooks Device_DataReceived, which builds lines under a lock and passes each
 * one to Parse; Stop unhooks and releases the device. Parse checks the checksum, then sends each
 * known sentence type to a handler that updates one shared PositionItem or raises events. Only GGA
 * and RMC publish a copy of that item, so speed from VTG and errors from PGRME reach listeners
 * only with the next GGA or RMC sentence.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using PrideLix.Serial;

namespace PrideLix.NMEA
{
    /// <summary>
    /// Reads NMEA 0183 sentences from a serial port or a TCP source ("host:port") and raises an
    /// event for what each sentence carries. Sentences with a bad or missing checksum are refused.
    /// </summary>
    public class NMEAInterpreter
    {
        private ISerialPortManager m_manager;
        private ISerialDevice m_device;
        private readonly StringBuilder m_line = new StringBuilder();
        /// <summary>
        /// Builds up across sentences and is reset only by Start.
        /// </summary>
        private PositionItem m_item = new PositionItem();
        /// <summary>
        /// Today's UTC date until an RMC sentence supplies one; GGA times are added to it.
        /// </summary>
        private DateTime m_date = DateTime.UtcNow.Date;

        public event Action<object, PositionItem> PositionUpdate;
        public event EventHandler<ErrorReceivedEventArgs> ErrorReceived;
        public event Action<object, LinkQuality> LinkQuality;
        public event Action<object, Satellite> SatelliteRecieved;
        public event Action<object, float> BearingRecieved;
        public event Action<object, float> MagVar;
        public event Action<object, string> RawString;

        /// <summary>
        /// Set when a sentence with a good checksum has been read.
        /// </summary>
        internal ManualResetEventSlim SentenceSeen { get; } = new ManualResetEventSlim();

        public bool IsStarted => m_device != null && m_device.IsOpen;

        /// <summary>
        /// Opens the port: "host:port" is a TCP source, anything else a serial port or device file.
        /// </summary>
        /// <exception cref="IOException">The port could not be opened.</exception>
        public void Start(string port, uint baud)
        {
            // Releases any previous device before a new one is created.
            Stop();
            // "gps:10110" splits at 3 with port 10110 and becomes TCP to "gps"; "COM3" has no
            // colon and stays serial; split > 0 requires text before the colon.
            var split = port.LastIndexOf(':');
            PortSettings settings = split > 0 && int.TryParse(port.Substring(split + 1), out var tcpPort)
                ? new NetworkPortSettings { Name = port, Address = port.Substring(0, split), Port = tcpPort, Protocol = Serial.ProtocolType.Tcp }
                : (PortSettings)new SerialPortSettings(port, baud);

            var manager = PortManager.GetManager(settings);
            var device = manager.Create(settings);
            device.DataReceived += Device_DataReceived;
            // On failure the handler is unhooked and the device released before throwing, so
            // nothing stays attached.
            if (!device.Open())
            {
                device.DataReceived -= Device_DataReceived;
                manager.Release(device);
                throw new IOException($"Could not open \"{port}\"");
            }
            // Uses the same lock as the receive handler, so a partial line from the old source is
            // not joined to new data.
            lock (m_line)
            {
                m_line.Clear();
                m_item = new PositionItem();
            }
            // Set only after a successful open, so IsStarted stays false when Start throws.
            m_manager = manager;
            m_device = device;
            Trace.TraceInformation("NMEAInterpreter.Start: {0} ({1})", port, baud);
        }

        public void Stop()
        {
            var device = m_device;
            if (device == null)
                return;
            // Cleared before unhooking, so IsStarted reads false at once.
            m_device = null;
            device.DataReceived -= Device_DataReceived;
            m_manager.Release(device);
        }

        private void Device_DataReceived(object sender, DeviceDataEventArgs e)
        {
            var device = (ISerialDevice)sender;
            // At least one byte, so Read is still called when BytesToRead reports 0.
            var buffer = new byte[Math.Max(device.BytesToRead, 1)];
            var count = device.Read(buffer, 0, buffer.Length);
            lock (m_line)
            {
                for (int i = 0; i < count; i++)
                {
                    // Each byte becomes one character; '\r' is dropped, '\n' ends the line, and
                    // blank lines are skipped.
                    var c = (char)buffer[i];
                    if (c == '\n')
                    {
                        var line = m_line.ToString().Trim();
                        m_line.Clear();
                        if (line.Length > 0)
                            Parse(line);
                    }
                    else if (c != '\r')
                        m_line.Append(c);
                }
            }
        }

        /// <summary>
        /// Interprets one sentence, such as "$GPGGA,...*47".
        /// </summary>
        internal void Parse(string sentence)
        {
            try
            {
                // Every line, good or bad, is echoed with its line ending restored.
                RawString?.Invoke(this, sentence + "\r\n");
                var star = sentence.LastIndexOf('*');
                // star + 3 > Length rejects fewer than two characters after '*'. The XOR covers
                // the text between '$' and '*': "$AB*03" passes, since 0x41 XOR 0x42 = 0x03.
                if (!sentence.StartsWith("$") || star < 0 || star + 3 > sentence.Length
                    || !byte.TryParse(sentence.Substring(star + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var checksum)
                    || checksum != Checksum(sentence, 1, star))
                {
                    ErrorReceived?.Invoke(this, new ErrorReceivedEventArgs("Checksum", "Bad checksum: " + sentence));
                    return;
                }
                // Set only for a sentence with a good checksum.
                SentenceSeen.Set();

                // Splits the text between '$' and '*', so f[0] is the talker and type, such as
                // "GPGGA".
                var f = sentence.Substring(1, star - 1).Split(',');
                // "GPGGA" becomes "GGA" and "HCHDG" becomes "HDG"; a name starting with P is kept
                // whole, so "PGRME" matches. Other types are ignored.
                var type = f[0].StartsWith("P") ? f[0] : f[0].Substring(Math.Min(2, f[0].Length));
                switch (type)
                {
                    case "GGA": ParseGGA(f); break;
                    case "RMC": ParseRMC(f); break;
                    case "GSV": ParseGSV(f); break;
                    case "VTG": ParseVTG(f); break;
                    case "HDG": ParseHDG(f); break;
                    case "PGRME": ParsePGRME(f); break;
                }
            }
            catch (Exception ex)
            {
                // Any exception in a handler, such as running out of fields or failing int.Parse,
                // is reported here instead of leaving the receive handler.
                ErrorReceived?.Invoke(this, new ErrorReceivedEventArgs("Parse", "Error parsing: " + sentence, ex));
            }
        }

        /// <summary>
        /// XOR of the characters from start up to, not including, end.
        /// </summary>
        private static byte Checksum(string text, int start, int end)
        {
            byte sum = 0;
            for (int i = start; i < end; i++)
                sum ^= (byte)text[i];
            return sum;
        }

        // $GPGGA,time,lat,N,lon,E,quality,satellites,hdop,altitude,M,geoid,M,age,station
        private void ParseGGA(string[] f)
        {
            // An empty quality field counts as 0.
            var quality = (LinkQuality)(ToInt(f[6]) ?? 0);
            m_item.Fix = quality == NMEA.LinkQuality.Invalid ? PositionItem.FIX_LOST : PositionItem.FIX_OBTAINED;
            m_item.NumSatellites = ToInt(f[7]);
            m_item.Position = quality == NMEA.LinkQuality.Invalid ? null : ToPosition(f[2], f[3], f[4], f[5]);
            m_item.Altitude = ToFloat(f[9]);
            var time = ToTime(f[1]);
            if (time.HasValue)
                m_item.DateTime = DateTime.SpecifyKind(m_date + time.Value, DateTimeKind.Utc);
            LinkQuality?.Invoke(this, quality);
            // A copy is sent so that listeners keep a snapshot while m_item goes on changing.
            PositionUpdate?.Invoke(this, m_item.Clone());
        }

        // $GPRMC,time,status,lat,N,lon,E,knots,course,ddmmyy,magvar,E
        private void ParseRMC(string[] f)
        {
            // An empty or malformed ddMMyy field leaves the stored date unchanged.
            if (DateTime.TryParseExact(f[9], "ddMMyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                m_date = date;
            var time = ToTime(f[1]);
            if (time.HasValue)
                m_item.DateTime = DateTime.SpecifyKind(m_date + time.Value, DateTimeKind.Utc);
            m_item.Fix = f[2] == "A" ? PositionItem.FIX_OBTAINED : PositionItem.FIX_LOST;
            m_item.Position = f[2] == "A" ? ToPosition(f[3], f[4], f[5], f[6]) : null;
            var knots = ToFloat(f[7]);
            // Knots to m/s: 10 knots gives 5.14444; an empty field leaves Speed null.
            m_item.Speed = knots * 0.514444f;
            var course = ToFloat(f[8]);
            if (course.HasValue)
            {
                m_item.Bearing = course;
                BearingRecieved?.Invoke(this, course.Value);
            }
            // Variation is read only when the direction field f[11] exists; "W" makes it negative.
            var variation = f.Length > 11 ? ToFloat(f[10]) : null;
            if (variation.HasValue)
                MagVar?.Invoke(this, f[11] == "W" ? -variation.Value : variation.Value);
            PositionUpdate?.Invoke(this, m_item.Clone());
        }

        // $GPGSV,messages,number,in view,{prn,elevation,azimuth,snr} x 1..4
        private void ParseGSV(string[] f)
        {
            // Satellites come in groups of four from index 4: 20 fields give i = 4, 8, 12, 16. An
            // incomplete last group is skipped, and so is a group with an empty PRN.
            for (int i = 4; i + 3 < f.Length; i += 4)
            {
                var prn = ToInt(f[i]);
                if (prn.HasValue)
                    SatelliteRecieved?.Invoke(this, new Satellite { PRN = prn.Value, Elevation = ToInt(f[i + 1]), Azimuth = ToInt(f[i + 2]), SNR = ToInt(f[i + 3]) });
            }
        }

        // $GPVTG,course,T,course,M,knots,N,km/h,K
        private void ParseVTG(string[] f)
        {
            var course = ToFloat(f[1]);
            var kmh = ToFloat(f[7]);
            if (kmh.HasValue)
                m_item.Speed = kmh / 3.6f;
            if (course.HasValue)
            {
                m_item.Bearing = course;
                BearingRecieved?.Invoke(this, course.Value);
            }
        }

        // $HCHDG,heading,deviation,E,variation,E
        private void ParseHDG(string[] f)
        {
            var heading = ToFloat(f[1]);
            if (heading.HasValue)
                BearingRecieved?.Invoke(this, heading.Value);
            var variation = ToFloat(f[4]);
            if (variation.HasValue)
                MagVar?.Invoke(this, f[5] == "W" ? -variation.Value : variation.Value);
        }

        // $PGRME,horizontal error,M,vertical error,M,spherical error,M
        private void ParsePGRME(string[] f)
        {
            // Only stored; it reaches listeners with the next GGA or RMC update.
            m_item.HError = ToFloat(f[1]);
            m_item.VError = ToFloat(f[3]);
        }

        /// <summary>
        /// Converts "ddmm.mmmm","N","dddmm.mmmm","E" to decimal degrees; null when a field is empty.
        /// </summary>
        private static Position? ToPosition(string lat, string ns, string lon, string ew)
        {
            var a = ToDouble(lat);
            var o = ToDouble(lon);
            if (!a.HasValue || !o.HasValue)
                return null;
            // ddmm.mmmm: 4807.038 gives floor(48.07038) = 48, plus 7.038 / 60, which is 48.1173.
            double Degrees(double v) => Math.Floor(v / 100) + (v % 100) / 60d;
            return new Position(ns == "S" ? -Degrees(a.Value) : Degrees(a.Value), ew == "W" ? -Degrees(o.Value) : Degrees(o.Value));
        }

        private static TimeSpan? ToTime(string text)
        {
            // hhmmss: a field shorter than six characters, including an empty one, gives no time.
            if (text.Length < 6)
                return null;
            // "123519.50" gives 12:35:19 plus ".50" read as 0.5 s; for "123519" the rest is empty,
            // so it adds 0.
            return new TimeSpan(int.Parse(text.Substring(0, 2)), int.Parse(text.Substring(2, 2)), int.Parse(text.Substring(4, 2)))
                + TimeSpan.FromSeconds(ToDouble(text.Substring(6)) ?? 0);
        }

        private static float? ToFloat(string text) => (float?)ToDouble(text);

        /// <summary>
        /// The invariant culture always reads '.' as the decimal point; an empty or bad field gives
        /// null.
        /// </summary>
        private static double? ToDouble(string text) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : (double?)null;

        private static int? ToInt(string text) =>
            int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : (int?)null;
    }
}
