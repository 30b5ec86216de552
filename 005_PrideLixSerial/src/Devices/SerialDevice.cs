namespace PrideLix.Serial.Devices
{
    using System;
    using System.Collections.Concurrent;
    using System.IO;
    using System.IO.Ports;
    using System.Threading;

    /// <summary>
    /// Serial port device for SerialPortSettings. Each Open builds the port from the settings and
    /// starts a reader thread that queues the bytes and raises DataReceived with each chunk.
    /// </summary>
    public class SerialDevice : DeviceBase
    {
        private SerialPort m_serialPort;
        private Stream m_stream;

        public SerialDevice(SerialPortSettings settings)
        {
            Settings = settings;
            ReadBufferSize = settings.ReadBufferSize;
            ReceivedBytesThreshold = settings.ReceivedBytesThreshold;
        }

        public SerialPortSettings Settings { get; }

        public override string Name => Settings.Name;

        public override bool IsOpen => m_stream != null;

        public override bool Open()
        {
            Close();
            m_rxFIFO = new ConcurrentQueue<byte>();
            m_serialPort = new SerialPort(Settings.Port, (int)Settings.Baud, Settings.Parity.ToParity(), Settings.DataBits, Settings.StopBits.ToStopBits())
            {
                Handshake = Settings.Handshake.ToHandShake(),
                DtrEnable = Settings.DTRControl == DTRControlFlows.enable,
                RtsEnable = Settings.RTSControl == RTSControlFlows.enable,
                ReadBufferSize = Settings.ReadBufferSize,
            };
            try
            {
                m_serialPort.Open();
                m_stream = m_serialPort.BaseStream;
            }
            catch (IOException err) when (Utility.OS.IsRunningOnMono)
            {
                // Mono sets the modem lines while opening, which a pseudo-terminal refuses; such a
                // device has no line settings, so its file is read and written directly.
                Trace.TraceWarning("SerialDevice.Open: {0} opened as a file: {1}", Settings.Port, err.Message);
                m_stream = new FileStream(Settings.Port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
            new Thread(ReadLoop) { IsBackground = true, Name = "SerialDevice " + Name }.Start(m_stream);
            // Mono cannot end the program while a thread waits in a read of an open serial port, so
            // a port still open then (a GPS port scan cut short) is closed first.
            AppDomain.CurrentDomain.ProcessExit += CloseAtExit;
            return true;
        }

        private void CloseAtExit(object sender, EventArgs e) => Close();

        public override bool Close()
        {
            var stream = m_stream;
            if (stream == null)
            {
                return false;
            }
            m_stream = null;
            AppDomain.CurrentDomain.ProcessExit -= CloseAtExit;
            stream.Dispose();
            m_serialPort?.Close();
            return true;
        }

        public override void Write(byte[] data)
        {
            m_stream.Write(data, 0, data.Length);
            m_stream.Flush();
        }

        public override string ToString() => $"{Settings.Port} ({Settings.Baud})";

        private void ReadLoop(object state)
        {
            var stream = (Stream)state;
            var buffer = new byte[ReadBufferSize];
            try
            {
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    var data = new byte[count];
                    Buffer.BlockCopy(buffer, 0, data, 0, count);
                    foreach (var value in data)
                    {
                        m_rxFIFO.Enqueue(value);
                    }
                    RaiseDataReceived(data);
                }
            }
            catch (Exception err)
            {
                // Closing the port ends the read with an error, which is expected then.
                if (m_stream == stream)
                {
                    Trace.TraceError("SerialDevice.ReadLoop: Error reading from {0}:\r\n{1}", Settings.Port, err);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Close();
            }
        }
    }
}
