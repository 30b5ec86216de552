/*
 * A derived device fills a concurrent byte queue and calls RaiseDataReceived with each chunk,
 * while Read drains the queue and BytesToRead reports how many bytes wait in it.
 */
namespace PrideLix.Serial.Devices
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;

    /// <summary>
    /// Common part of the devices: the receive queue filled by the device and read by listeners.
    /// </summary>
    public abstract class DeviceBase : ISerialDevice
    {
        /// <summary>
        /// The field is protected and not readonly, so a derived device may swap in a fresh queue.
        /// </summary>
        protected ConcurrentQueue<byte> m_rxFIFO = new ConcurrentQueue<byte>();
        protected Mutex m_rxBufferBusy = new Mutex();

        public event EventHandler<DeviceDataEventArgs> DataReceived;

        public abstract string Name { get; }
        public abstract bool IsOpen { get; }
        public virtual int ReadBufferSize { get; protected set; }
        public virtual int ReceivedBytesThreshold { get; protected set; }
        public int BytesToRead => m_rxFIFO.Count;

        public abstract bool Open();
        public abstract bool Close();
        public abstract void Write(byte[] data);

        /// <summary>
        /// Copies up to count bytes into buffer from offset on, stopping early once the queue is
        /// empty, so it returns 0 when nothing waits.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            var read = 0;
            while (read < count && m_rxFIFO.TryDequeue(out var value))
            {
                buffer[offset + read++] = value;
            }
            return read;
        }

        protected void RaiseDataReceived(byte[] data)
        {
            DataReceived?.Invoke(this, new DeviceDataEventArgs(data));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping every subscriber leaves the disposed device holding no references to
                // its listeners.
                DataReceived = null;
            }
        }
    }
}
