using System;

namespace PrideLix.Serial
{
    /// <summary>
    /// A byte stream device (serial port, TCP or UDP endpoint) that queues what it receives.
    /// </summary>
    public interface ISerialDevice : IDisposable
    {
        string Name { get; }
        bool IsOpen { get; }
        int ReadBufferSize { get; }
        int ReceivedBytesThreshold { get; }

        /// <summary>
        /// Number of received bytes waiting in the queue.
        /// </summary>
        int BytesToRead { get; }

        /// <summary>
        /// Raised when bytes arrive; Data is null when the device leaves them in the queue only.
        /// </summary>
        event EventHandler<DeviceDataEventArgs> DataReceived;

        bool Open();
        bool Close();
        void Write(byte[] data);

        /// <summary>
        /// Takes up to count queued bytes into buffer; returns how many were taken.
        /// </summary>
        int Read(byte[] buffer, int offset, int count);
    }

    public delegate void DeviceConnectedEventHandler(object sender, EventArgs e);

    public class DeviceDataEventArgs : EventArgs
    {
        public DeviceDataEventArgs(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }

    public class ErrorReceivedEventArgs : EventArgs
    {
        public ErrorReceivedEventArgs(string eventType, string error, Exception exception = null)
        {
            EventType = eventType;
            Error = error;
            Exception = exception;
        }

        public string EventType { get; }
        public string Error { get; }
        public Exception Exception { get; }
    }
}
