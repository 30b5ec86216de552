namespace PrideLix.Serial.Devices
{
    using System;
    using System.Collections.Concurrent;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// network device
    /// </summary>
    public class UdpDevice : DeviceBase, ISerialDevice
    {
        /// <summary>
        /// UDP connector. The client binds the local Port; Write sends to Address and Port.
        /// </summary>
        private UdpClient m_udpClient;
        private ManualResetEvent m_connectDone = new(false);
        private AutoResetEvent m_sendDone = new(false);
        private AutoResetEvent m_receiveDone = new(false);

        public UdpDevice()
        {
            // The base buffer size and a notify threshold of one byte mean every received datagram
            // raises a notification.
            ReadBufferSize = 1024;
            ReceivedBytesThreshold = 1;
        }

        public UdpDevice(string address, int port)
        {
            ReadBufferSize = 1024;
            ReceivedBytesThreshold = 1;
            Address = address;
            Port = port;
        }

        public UdpDevice(NetworkPortSettings portSettings)
        {
            ReadBufferSize = 1024;
            ReceivedBytesThreshold = 1;
            Address = portSettings.Address;
            Port = portSettings.Port;
        }

        public override string Name => $"{Address}:{Port}";

        public string Address { get; set; }

        public int Port { get; set; }

        /// <summary>
        /// Open counts as long as a client exists; Close clears the field, so IsOpen is false
        /// after Close.
        /// </summary>
        public override bool IsOpen => m_udpClient is not null;

        #region Access methods

        public override bool Open()
        {
            if (Utility.StringHelper.IsNullOrEmpty(Address))
            {
                Trace.TraceError("UdpDevice.Open: address is null");
                return false;
            }

            // Zero and negative ports are rejected before the socket is created.
            if (Port <= 0)
            {
                Trace.TraceError("UdpDevice.Open: port \"{0}\" is not in valid range", Port);
                return false;
            }

            // A second Open keeps the existing socket and queue rather than rebinding the port.
            if (IsOpen)
            {
                Trace.TraceWarning("UdpDevice.Open: already open {0} {1}", Address, Port);
                return true;
            }

            try
            {
                Trace.TraceVerbose("UdpDevice.Open: {0} {1}", Address, Port);
                m_rxFIFO = new ConcurrentQueue<byte>();
                // The client is bound to the local port only, with no remote endpoint set.
                m_udpClient = new UdpClient(Port);
                Receive();
                return true;
            }
            catch (Exception err)
            {
                Trace.TraceError("UdpDevice.Open: Error connecting to {0} ({1}):\r\n{2}", Address, Port, err);
                return false;
            }
        }

        public override bool Close()
        {
            Trace.TraceVerbose("UdpDevice.Close: {0} {1}", Address, Port);
            m_udpClient?.Close();
            m_udpClient = null;
            return true;
        }

        /// <inheritdoc />
        public override void Write(byte[] data)
        {
            Trace.TraceVerbose("TcpDevice.Write: {0} {1}", Address, Port);
            m_udpClient.BeginSend(data, data.Length, Address, Port, new AsyncCallback(SendCallback), m_udpClient);
            // Write blocks until SendCallback signals, which it does also when the send fails.
            m_sendDone.WaitOne();
        }
        #endregion Access methods

        private void Receive()
        {
            if (m_udpClient is null)
            {
                throw new ArgumentException("UdpDevice.Receive: Socket is null");
            }

            try
            {
                m_udpClient.BeginReceive(new AsyncCallback(ReceiveCallback), this);
            }
            catch (Exception err)
            {
                Trace.TraceError("UdpDevice.Receive: Error reading from socket:\r\n{0}", err);
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                var ip = new IPEndPoint(IPAddress.Any, 0);
                var rxData = m_udpClient.EndReceive(ar, ref ip);

                // Read data from the remote device.
                if (rxData is not null && rxData.Length != 0)
                {
                    // The receive mutex serializes queue updates with readers of the buffer.
                    m_rxBufferBusy.WaitOne();
                    // There might be more data, so store the data received so far.
                    for (var i = 0; i < rxData.Length; i++)
                    {
                        m_rxFIFO.Enqueue(rxData[i]);
                    }

                    // The count is read before the mutex is released so the threshold check sees
                    // this datagram's total.
                    var count = m_rxFIFO.Count;
                    m_rxBufferBusy.ReleaseMutex();

                    // A threshold of zero turns notifications off. Listeners get null and must
                    // read the bytes from the queue.
                    if (ReceivedBytesThreshold is not 0 && count >= ReceivedBytesThreshold)
                    {
                        RaiseDataReceived(null);
                    }
                }

                // The next receive is issued only after the current one completes. A socket error
                // re-arms the receive from the handler below, and an empty datagram skips the
                // enqueue but still re-arms.
                m_udpClient.BeginReceive(new AsyncCallback(ReceiveCallback), this);
            }
            catch (Exception err)
            {
                Trace.TraceError("TcpDevice.ReceiveCallback: Error recieving data from socket:\r\n{0}", err);
                if (err is SocketException && m_udpClient is { } client)
                {
                    try
                    {
                        client.BeginReceive(new AsyncCallback(ReceiveCallback), this);
                    }
                    catch (Exception rearmErr)
                    {
                        Trace.TraceError("UdpDevice.ReceiveCallback: Error reading from socket:\r\n{0}", rearmErr);
                    }
                }
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the client from the state object.
                var client = (UdpClient)ar.AsyncState;

                // Complete sending the data to the remote device.
                var bytesSent = client.EndSend(ar);
                Trace.TraceInformation("UdpDevice.SendCallback: Sent {0} bytes to server.", bytesSent);

                // Signal that all bytes have been sent.
                m_sendDone.Set();
            }
            catch (Exception err)
            {
                Trace.TraceError("UdpDevice.SendCallback: Error:\r\n{0}", err);
                m_sendDone?.Set();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (m_udpClient is null)
            {
                return;
            }

            // only dispose of the internal IDisposable objects if disposing is true
            // if disposing is false, we are being called from the finalizer, we don't want to call methods from child objects.
            if (disposing is true)
            {
                // The wait handles are disposed only on explicit disposal. From the finalizer they
                // are left to their own finalization.
                m_udpClient.Close();

                m_connectDone?.Dispose();
                m_connectDone = null;
                m_receiveDone?.Dispose();
                m_receiveDone = null;
                m_sendDone?.Dispose();
                m_sendDone = null;
            }

            m_udpClient = null;
        }

        /// <summary>
        /// class destructor - standard finalizer method that calls our overridden <see cref="Dispose(bool)"/> method to clean up.
        /// </summary>
        ~UdpDevice()
        {
            Dispose(false);
        }
    }
}
