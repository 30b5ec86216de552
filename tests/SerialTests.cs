/*
 * Checks that a TCP device made through the port manager reports failure on a port that has no
 * listener, and does not accept writes.
 */
namespace TalsaTor.Tests
{
    using System.Net;
    using System.Net.Sockets;
    using PrideLix.Serial;
    using Xunit;

    public class SerialTests
    {
        private static NetworkPortSettings Settings(int port) =>
            new NetworkPortSettings { Name = "gps", Address = "127.0.0.1", Port = port, Protocol = PrideLix.Serial.ProtocolType.Tcp };

        [Fact]
        public void TcpDevice_OpenOnRefusingPort_ReturnsFalse()
        {
            // Port 0 lets the system pick a free port; stopping the listener leaves nothing
            // listening there, so a connect is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var settings = Settings(port);
            var device = PortManager.GetManager(settings).Create(settings);
            Assert.False(device.Open());
            Assert.False(device.IsOpen);
            // what cannot be sent is not taken as sent
            Assert.ThrowsAny<System.Exception>(() => device.Write(new byte[] { 1 }));
        }
    }
}
