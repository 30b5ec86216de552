/*
 * Wraps a System.IO.Ports serial port as a device. Settings are kept in SerialPortSettings and
 * applied only when Open builds a fresh SerialPort from them, so set them before calling Open.
 * After opening, a loop of BeginRead calls on the port's base stream copies each received chunk
 * into the receive FIFO byte by byte and raises the data-received event with that chunk. Dispose
 * closes and releases the port and then clears the field, and both IsOpen and the read loop check
 * that field.
 */
namespace PrideLix.Serial.Devices
{
    using System.Collections.Concurrent;
    using System.IO.Ports;

    public class SystemSerialDevice : DeviceBase, ISerialDevice
    {
        /// <summary>
        /// Starts as an unconfigured port so that IsOpen, ReadBufferSize and ToString work before
        /// Open. Open replaces it and Dispose sets it to null.
        /// </summary>
        private SerialPort m_serialPort = new();

        public SystemSerialDevice()
        {
            SerialPortSettings = new SystemPortSettings();
        }

        public SystemSerialDevice(string portName)
        {
            SerialPortSettings = new SystemPortSettings { Name = portName };
        }

        public SystemSerialDevice(string portName, uint baud)
        {
            SerialPortSettings = new SystemPortSettings { Name = portName, Baud = baud };
        }

        [System.CLSCompliant(false)]
        public SystemSerialDevice(SystemPortSettings settings)
        {
            SerialPortSettings = settings;
        }

        [System.CLSCompliant(false)]
        public SystemPortSettings SerialPortSettings { get; set; }

        /// <summary>
        /// Comes from the settings, so it can differ from ToString, which reports the port object's
        /// own name and baud. Before Open, that port is the default one, not the configured one.
        /// </summary>
        public override string Name => SerialPortSettings.Name;

        public override bool IsOpen => m_serialPort is not null && m_serialPort.IsOpen;

        /// <inheritdoc />
        public override int ReadBufferSize => m_serialPort.ReadBufferSize;

        /// <inheritdoc />
        public override int ReceivedBytesThreshold => m_serialPort.ReceivedBytesThreshold;

        #region Basic access methods

        /// <summary>
        /// Set the device configuration before calling this method.
        /// </summary>
        /// <returns></returns>
        public override bool Open()
        {
            // Reopening closes the current port first. Its read loop stays bound to that closed
            // port, and a new loop is started below for the new one.
            if (m_serialPort is not null && m_serialPort.IsOpen)
            {
                m_serialPort.Close();
            }

            m_serialPort = new SerialPort(
                SerialPortSettings.Port,
                (int)SerialPortSettings.Baud,
                SerialPortSettings.Parity.ToParity(),
                SerialPortSettings.DataBits,
                SerialPortSettings.StopBits.ToStopBits())
            {
                DtrEnable = SerialPortSettings.DtrEnable,
                Handshake = SerialPortSettings.Handshake.ToHandShake(),
                NewLine = SerialPortSettings.NewLine,
                ReadBufferSize = SerialPortSettings.ReadBufferSize,
                ReadTimeout = SerialPortSettings.ReadTimeout,
                RtsEnable = SerialPortSettings.RtsEnable,
                WriteBufferSize = SerialPortSettings.WriteBufferSize,
                WriteTimeout = SerialPortSettings.WriteTimeout,
            };
            // Mono's SerialPort throws on any DiscardNull, ParityReplace or ReceivedBytesThreshold
            // set, so these are set only off Mono.
            if (!Utility.OS.IsRunningOnMono)
            {
                m_serialPort.DiscardNull = SerialPortSettings.DiscardNull;
                m_serialPort.ParityReplace = (byte)SerialPortSettings.ParityReplace;
                m_serialPort.ReceivedBytesThreshold = SerialPortSettings.ReceivedBytesThreshold;
            }

            // Force ASCII encoding since encoding types are so limited
            if (SerialPortSettings.Encoding != 0 && SerialPortSettings.Encoding == EncodingType.ASCII && (object)m_serialPort.Encoding != (object)System.Text.Encoding.ASCII)
            {
                // Only an ASCII setting is applied, and only when the port does not already hold
                // the ASCII encoding instance. Any other setting leaves the port's default
                // encoding.
                m_serialPort.Encoding = SerialPortSettings.Encoding.ToEncoding();
            }

            // A new queue on each Open drops bytes left over from an earlier session. It must
            // exist before the read loop starts enqueueing.
            m_rxFIFO = new ConcurrentQueue<byte>();
            // The port must be open before Receive, because the loop reads from its base stream. A
            // failed open throws out of this method instead of returning false.
            m_serialPort.Open();
            Receive();
            return true;
        }

        public override bool Close()
        {
            // Returns false when there is nothing to close, either after Dispose or when the port
            // is not open, and returns true only when it closed the port.
            if (m_serialPort is null)
            {
                return false;
            }

            if (!m_serialPort.IsOpen)
            {
                return false;
            }

            m_serialPort.Close();

            return true;
        }

        /// <inheritdoc />
        public override void Write(byte[] data)
        {
            m_serialPort.Write(data, 0, data.Length);
        }

        public override string ToString()
        {
            return $"{m_serialPort.PortName} ({m_serialPort.BaudRate})";
        }

        #endregion Basic access methods

        #region Backend methods
        private void Receive()
        {
            // One buffer, sized from the open port's ReadBufferSize, is reused by every read in
            // this loop.
            var buffer = new byte[ReadBufferSize];
            // The loop stays bound to the port it was started on.
            var port = m_serialPort;

            Read();

            void Read()
            {
                try
                {
                    port.BaseStream.BeginRead(buffer, 0, buffer.Length, new System.AsyncCallback(Receiver), null);
                }
                catch (System.Exception err)
                {
                    // A read that cannot start closes the captured port and ends the loop, since
                    // nothing re-arms it.
                    Trace.TraceError("SystemSerialDevice:Receive: Error reading from port:\r\n{0}", err);
                    port.Close();
                }
            }

            void Receiver(System.IAsyncResult ar)
            {
                try
                {
                    // After Dispose the field is null, so the loop stops here without starting
                    // another read.
                    if (m_serialPort is null)
                    {
                        return;
                    }

                    var count = port.BaseStream.EndRead(ar);

                    // The chunk is copied out because the next read overwrites the shared buffer.
                    // With a 4096-byte buffer and a count of 3, newBuffer holds just those 3
                    // bytes.
                    var newBuffer = new byte[count];
                    System.Buffer.BlockCopy(buffer, 0, newBuffer, 0, count);

                    for (var i = 0; i < count; i++)
                    {
                        m_rxFIFO.Enqueue(newBuffer[i]);
                    }

                    RaiseDataReceived(newBuffer);
                }
                catch (System.IO.IOException ioErr)
                {
                    // An IO error is logged, then falls through to re-arm the read.
                    Trace.TraceError("SystemSerialDevice:Receive: Error reading from port:\r\n{0}", ioErr);
                }
                catch (System.Exception err)
                {
                    Trace.TraceError("SystemSerialDevice:Receive: Error reading from port:\r\n{0}", err);
                    // Other errors end the loop only when the port is closed; otherwise the read
                    // is re-armed.
                    if (!port.IsOpen)
                    {
                        return;
                    }
                }

                // Re-arming only after the chunk is queued and reported keeps chunks in arrival
                // order.
                Read();
            }
        }
        #endregion Backend methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // This check makes a second Dispose do nothing.
            if (m_serialPort is null)
            {
                return;
            }

            // only dispose of the internal IDisposable objects if disposing is true
            // if disposing is false, we are being called from the finalizer, we don't want to call methods from child objects.
            if (disposing)
            {
                if (m_serialPort.IsOpen)
                {
                    m_serialPort.Close();
                }
            }

            // any unmanaged resources get released here. Close any handles, void any classes with close methods, etc

            m_serialPort.Dispose();
            // Clearing the field makes IsOpen false and stops the read loop at its next
            // completion.
            m_serialPort = null;
        }

        /// <summary>
        /// class destructor - standard finalizer method that calls our overridden <see cref="Dispose(bool)"/> method to clean up.
        /// </summary>
        ~SystemSerialDevice()
        {
            Dispose(false);
        }
    }
}
