using System;
using System.Collections;
using System.Collections.Generic;
using GarXface.Devices;
using GarXface.Exceptions;
using GarXface4;

namespace GarXface
{
    /// <summary>
    /// A connection to a GPS: opened on a device, then reads product data and unit ID and sends
    /// the waypoints, routes and track logs put in its lists.
    /// </summary>
    public unsafe class Gps : IDisposable
    {
        private GarXface4.GpsDevice* m_pDevice;

        public event Func<bool> InquireAbort;
        public event Action<int> NotifyCurrent;
        public event Action<int> NotifyTotal;
        public event Action NotifyTransferComplete;
        public event Action NotifyTransferCanceled;

        public List<Waypoint> Waypoints { get; } = new List<Waypoint>();
        public List<Route> Routes { get; } = new List<Route>();
        public List<TrackLog> TrackLogs { get; } = new List<TrackLog>();

        public uint UnitID { get; private set; }

        public bool IsOpen => m_pDevice != null;

        /// <summary>
        /// Throws GxException when no GPS answers on the device.
        /// </summary>
        public void Open(Devices.GpsDevice device)
        {
            var pDevice = device.GetDevice();
            if (!Module1.GpsOpen(pDevice))
            {
                throw new GxException("No GPS found on " + device);
            }
            m_pDevice = pDevice;
        }

        public void Close()
        {
            if (m_pDevice != null)
            {
                Module1.GpsClose(m_pDevice);
                m_pDevice = null;
            }
        }

        public ProductData ProductData => new ProductData(Module1.GpsProductData(Device));

        public void RxUnitID()
        {
            UnitID = Module1.GpsRxUnitID(Device);
        }

        public void TxWaypoints() => Transmit(Waypoints);

        public void TxRoutes() => Transmit(Routes);

        public void TxTrackLogs() => Transmit(TrackLogs);

        private GarXface4.GpsDevice* Device => m_pDevice != null ? m_pDevice : throw new GxException("The GPS is not open.");

        /// <summary>
        /// Sends the records in order, asking InquireAbort before each and reporting progress.
        /// </summary>
        private void Transmit(IList records)
        {
            var device = Device;
            NotifyTotal?.Invoke(records.Count);
            for (var i = 0; i < records.Count; i++)
            {
                if (InquireAbort?.Invoke() == true)
                {
                    NotifyTransferCanceled?.Invoke();
                    return;
                }
                Module1.GpsTx(device, records[i]);
                NotifyCurrent?.Invoke(i + 1);
            }
            NotifyTransferComplete?.Invoke();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
