using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;

namespace PrideLix.Serial.Devices
{
	using ProtocolType = System.Net.Sockets.ProtocolType;
	/// <summary>
	/// Implementation of ISerialDevice for Transmission Control Protocol connected serial devices over ethernet or wifi.
	/// </summary>
	public class TcpDevice : DeviceBase, ISerialDevice
	{

		private Socket m_socket;
		private readonly byte[] m_recieveBuffer;           
		private AutoResetEvent m_sendDone = new AutoResetEvent(false);         
		private AutoResetEvent m_receiveDone = new AutoResetEvent(false);         
		
		/// <summary>
		/// Event that is raised when the device connects.
		/// </summary>
		public event DeviceConnectedEventHandler Connected;

		/// <summary>
		/// Default connstructor implemetation.
		/// </summary>
		public TcpDevice()
		{
			// The read buffer is sized from this value in the constructor, so changing
			// ReadBufferSize later does not resize it.
			ReadBufferSize = 8192;
			ReceivedBytesThreshold = 1;
			Timeout = 5000;
			m_recieveBuffer = new byte[ReadBufferSize];
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="address">adddress of the device, either ip address or resolvable name.</param>
		/// <param name="port">port to connect to.</param>
		/// <param name="timeout">connection timeout in milliseconds</param>
		/// <param name="rxBufferSize">size of the read buffer.</param>
		public TcpDevice(string address, int port, int timeout = -1, uint rxBufferSize = 8192)
		{
			ReceivedBytesThreshold = 1;
			Address = address;
			Port = port;
			Timeout = timeout;
			// A uint above int.MaxValue turns negative here and the array allocation below then
			// throws.
			ReadBufferSize = (int)rxBufferSize;
			m_recieveBuffer = new byte[ReadBufferSize];
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="portSettings">import port settings object.</param>
		public TcpDevice(NetworkPortSettings portSettings)
		{
			ReceivedBytesThreshold = 1;
			Address = portSettings.Address;
			Port = portSettings.Port;
			Timeout = portSettings.Timeout;
			ReadBufferSize = (int)portSettings.RxBufferSize;
			m_recieveBuffer = new byte[ReadBufferSize];
		}

		/// <summary>
		/// Gets the port name.
		/// </summary>
		public override string Name { get { return $"{Address}:{Port}"; } }

		/// <summary>
		/// Gets/sets the ip address or resolvable address of the device.
		/// </summary>
		public string Address { get; internal set; }

		/// <summary>
		/// Gets/sets the port number of the device.
		/// </summary>
		public int Port { get; internal set; }

		/// <summary>
		/// Gets/sets the port connection timeout in milliseconds.
		/// </summary>
		public int Timeout { get; internal set; }

		/// <summary>
		/// Checks to see if the device is currenlty open and ready to communicate.
		/// </summary>
		public override bool IsOpen
		{
			get
			{
				return m_socket != null && m_socket.Connected;
			}
		}

		/// <summary>
		/// Opens the socket and prepares the class for communication.
		/// </summary>
		public override bool Open()
		{
			if (string.IsNullOrEmpty(Address))
			{
				Trace.TraceError("TcpDevice.Open: address is null");
				return false;
			}

			// Only a lower bound is checked; an out-of-range upper value fails later inside the
			// connect call and is logged by the catch.
			if (Port <= 0)
			{
				Trace.TraceError("TcpDevice.Open: port \"{0}\" is not in valid range", Port);
				return false;
			}

			if (IsOpen)
			{
				Trace.TraceWarning("TcpDevice.Open: already open {0}:{1}", Address, Port);
				return true;
			}

			try
			{
				Trace.TraceVerbose("TcpDevice.Open: {0}:{1}", Address, Port);
				// A fresh queue on every open means bytes left from an earlier connection are
				// never delivered after reconnecting.
				m_rxFIFO = new ConcurrentQueue<byte>();                
				m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				// The connect callback, not this method, completes the connection and starts the
				// first receive, so reading begins only if the callback's EndConnect succeeds.
				var async = m_socket.BeginConnect(Address, Port, ConnectCallback, m_socket);
				// Waits at most Timeout milliseconds; the default constructor sets 5000, while the
				// address constructor's default of -1 waits with no limit.
				var success = async.AsyncWaitHandle.WaitOne(Timeout, true);
				// A signalled wait handle alone does not mean success, because a refused
				// connection also completes the operation, so the socket state is checked too.
				if (!success || !m_socket.Connected)
				{
					m_socket.Close();
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				Trace.TraceError("TcpDevice.Open: Error connecting to {0}:{1}:\r\n{2}", Address, Port, ex);
				return false;
			}
		}

		/// <summary>
		/// Closes the socket.
		/// </summary>
		public override bool Close()
		{
			Trace.TraceVerbose("TcpDevice.Close: {0} {1}", Address, Port);
			if (IsOpen)
				m_socket.Shutdown(SocketShutdown.Both);
			m_socket?.Close();
			return true;
		}

		/// <summary>
		/// Write the data to the device.
		/// </summary>
		/// <param name="data">byte buffer of data to write.</param>
		public override void Write(byte[] data)
		{
			try
			{
				if (data == null || data.Length == 0)
				{
					Trace.TraceWarning("TcpDevice.Write: data is null or zero length when writing to {0}:{1}", Address, Port);
					return;
				}

				Trace.TraceVerbose("TcpDevice.Write: writing {0} bytes to server {1}:{2}", data.Length, Address, Port);

				// Begin sending the data to the remote device.  
				m_socket.BeginSend(data, 0, data.Length, 0, SendCallback, m_socket);
				// Blocks the caller until the send callback signals or Timeout elapses; a timeout
				// is thrown to the caller, as a failed send is.
				if (!m_sendDone.WaitOne(Timeout))
					throw new TimeoutException($"TcpDevice.Write: sending to {Address}:{Port} timed out");
			}
			catch (Exception ex)
			{
				Trace.TraceError("TcpDevice.Write: Error sending data to {0}:{1}\r\n{2}", Address, Port, ex);
				throw;
			}
		}

		#region private methods
		private void SendCallback(IAsyncResult ar)
		{
			try
			{
				// Retrieve the socket from the state object.  
				Socket socket = (Socket)ar.AsyncState;

				// Complete sending the data to the remote device.  
				int bytesSent = socket.EndSend(ar);
				Trace.TraceInformation("TcpDevice.SendCallback: Sent {0} bytes to server {1}:{2}.", bytesSent, Address, Port);
				// Set here after EndSend succeeds, and in the catch when the send fails, so Write
				// is never left waiting on a failed send.
				m_sendDone.Set();

			}
			catch (Exception ex)
			{
				Trace.TraceError("TcpDevice.SendCallback: Error:\r\n{0}", ex);
				m_sendDone?.Set();
			}
		}
		private void ConnectCallback(IAsyncResult ar)
		{
			try
			{
				Trace.TraceVerbose("TcpDevice.ConnectCallback: {0}:{1}", Address, Port);
				// Retrieve the socket from the state object.  
				Socket clientSocket = (Socket)ar.AsyncState;

				// Complete the connection.  
				clientSocket.EndConnect(ar);
				Trace.TraceInformation("TcpDevice.ConnectCallback: Socket connected to {0}", clientSocket.RemoteEndPoint.ToString());

				// Signal that the connection has been made.  
				Connected?.Invoke(this, EventArgs.Empty);

				// start an asynchronous read to get any incoming data from the device.
				Receive();
			}
			catch (Exception ex)
			{
				Trace.TraceError("TcpDevice.ConnectCallback: Error connecting to {0}:{1}:\r\n{2}", Address, Port, ex);
			}
		}
		private void Receive()
		{
			if (m_socket == null)
			{
				throw new ArgumentException("TcpDevice.Receive: Socket is null");
			}

			if (!m_socket.Connected)
			{
				throw new ArgumentException("TcpDevice.Receive: Socket not connected");
			}

			try
			{
				// Reads up to the full buffer each time; the same buffer is reused, so its bytes
				// must be copied out before the next read is issued.
				m_socket.BeginReceive(m_recieveBuffer, 0, m_recieveBuffer.Length, 0, ReceiveCallback, null);
			}
			catch (Exception ex)
			{
				Trace.TraceError("TcpDevice.Receive: Error reading from socket:\r\n{0}", ex);
			}
		}
		private void ReceiveCallback(IAsyncResult ar)
		{
			try
			{// Read data from the remote device. 

				// The socket is read from the field rather than from the async state, because
				// Receive passes null as the state object.
				int recievedByteCount = m_socket.EndReceive(ar);
				// Zero bytes means the remote end closed the stream; nothing is queued, but
				// another read is still started below.
				if (recievedByteCount > 0)
				{
					// The mutex is held while a whole chunk is enqueued, so the count taken below
					// includes every byte from this read.
					m_rxBufferBusy.WaitOne();
					for (int i =0; i < recievedByteCount; i++)
					{
						m_rxFIFO.Enqueue(m_recieveBuffer[i]);
					}

					var bufferSize = m_rxFIFO.Count;
					m_rxBufferBusy.ReleaseMutex();

					// A threshold of zero turns notification off; otherwise listeners are raised
					// each time the queued total reaches the threshold, e.g. threshold 4 with 3
					// bytes queued waits for the next read.
					if (ReceivedBytesThreshold != 0 && bufferSize >= ReceivedBytesThreshold)
					{
						RaiseDataReceived(null);
					}
				}

				// start another async read on the device.
				m_socket.BeginReceive(m_recieveBuffer, 0, m_recieveBuffer.Length, 0, ReceiveCallback, null);
			}
			catch (Exception ex)
			{
				Trace.TraceError("TcpDevice.ReceiveCallback: Error recieving data from socket:\r\n{0}", ex);
			}
		}

		#endregion

		#region static methods

		/// <summary>
		/// Connect to a network port to see if it works.
		/// </summary>
		/// <param name="address">IP or resolvable address to connect to.</param>
		/// <param name="port">port number to connect to.</param>
		/// <returns></returns>
		static internal bool CheckConnection(string address, int port, uint timeout = 5000)
		{
			Socket testSocket = null;

			try
			{
				Trace.TraceVerbose("TcpDevice.CheckConnection: {0}:{1}", address, port);
				// Create the socket object, and connect to the server.
				testSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

				// Try to connect, with a supplied timeout.
				var async = testSocket.BeginConnect(address, port, null, null);
				// The uint timeout is cast to int, so values above int.MaxValue become negative.
				var success = async.AsyncWaitHandle.WaitOne((int)timeout, true);
				if (!success || !testSocket.Connected)
				{
					Trace.TraceError("TcpDevice.CheckConnection: Failed to connect to server {0}:{1}", address, port);
					// Thrown only so the failure takes the shared catch path and returns false.
					throw new ApplicationException("Failed to connect server.");
				}
				else
				{
					Trace.TraceInformation("TcpDevice.CheckConnection: Success connecting to server {0}:{1}", address, port);
					return true;
				}

			}
			catch (Exception ex)
			{
				Trace.TraceError("TcpDevice.CheckConnection: Exception connecting to {0}:{1}\r\n{2}", address, port, ex);
				return false;
			}
			finally
			{
				// Runs on every path, so the test connection is never kept open after the check.
				testSocket.Close();
			}
		}
		#endregion

		#region cleanup

		/// <summary>
		/// Cleanup and exit.
		/// </summary>
		/// <param name="disposing">flag to indicate if we are in the disposing state.</param>
		protected override void Dispose(bool disposing)
		{
			// Base cleanup runs first, before this class releases its socket and events.
			base.Dispose(disposing);

			if (m_socket == null)
				return;

			// if we are using the dispose pattern.
			if (disposing)
			{
				// if the data socket is connected, close it.
				if (m_socket.Connected)
					m_socket.Close();

				if (m_receiveDone != null)
				{
					m_receiveDone.Dispose();
					m_receiveDone = null;
				}

				if (m_sendDone != null)
				{
					m_sendDone.Dispose();
					m_sendDone = null;
				}

			}
			// Cleared on both dispose and finalizer paths so IsOpen reports false afterwards.
			m_socket = null;
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~TcpDevice()
		{
			Dispose(false);
		}
		#endregion
	}
}
