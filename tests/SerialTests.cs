namespace TalsaTor.Tests
{
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using PrideLix.Serial;
    using Xunit;

    public class SerialTests
    {
        private static NetworkPortSettings Settings(int port) =>
            new NetworkPortSettings { Name = "gps", Address = "127.0.0.1", Port = port, Protocol = PrideLix.Serial.ProtocolType.Tcp };

        [Fact]
        public void TcpDevice_ReceivesNmeaLine_AndRaisesDataReceived()
        {
            const string line = "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47\r\n";
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var settings = Settings(((IPEndPoint)listener.LocalEndpoint).Port);
                var manager = PortManager.GetManager(settings);
                var device = manager.Create(settings);
                var received = new StringBuilder();
                var done = new ManualResetEventSlim();
                device.DataReceived += (s, e) =>
                {
                    var buffer = new byte[device.BytesToRead];
                    received.Append(Encoding.ASCII.GetString(buffer, 0, device.Read(buffer, 0, buffer.Length)));
                    if (received.ToString().EndsWith("\n")) done.Set();
                };

                Assert.True(device.Open());
                using (var client = listener.AcceptTcpClient())
                {
                    var bytes = Encoding.ASCII.GetBytes(line);
                    client.GetStream().Write(bytes, 0, bytes.Length);
                    Assert.True(done.Wait(5000));
                }
                Assert.Equal(line, received.ToString());
                Assert.True(device.IsOpen);
                manager.Release(device);
                Assert.False(device.IsOpen);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void TcpDevice_OpenOnRefusingPort_ReturnsFalse()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var settings = Settings(port);
            var device = PortManager.GetManager(settings).Create(settings);
            Assert.False(device.Open());
            Assert.False(device.IsOpen);
        }
    }
}
