/*
 * Watches Windows device-change messages so the GPS edition can react when hardware is attached or
 * detached. WndProc ignores every other message and hands arrival and removal events to separate
 * handlers. Both handlers read the device type from the broadcast header that lParam points to.
 * Arrival also rescans for Garmin devices first.
 */
namespace TalsaTor.GPS.Plugins {
    using System.Linq;
    using System.Windows.Forms;
    using TalsaTor.Interfaces;
    using TalsaTor.Interfaces.Actions;
    using TalsaTor.PluginLib;
    using TalsaTor.GPS;
    using System.Diagnostics;
    using System.Timers;

    internal class DetectGPS : PluginBase, IWndProcHandler {
        #region Construction
        public DetectGPS()
            : base("{758D4E2D-FE54-4668-A553-1A08029F3551}", "Detect GPS", "Detect when GPS is plugged in to system") {
            Priority = 100;
            Requires(Edition.GPS);
        }
        #endregion

        #region IWndProcHandler Members
        private const int DBT_DEVTYP_PORT = 0x00000003;
        private const int DBT_DEVTYP_VOLUME = 0x00000002;
        private const int WM_DEVICECHANGE = 0x0219;         // device change from windows
        private const int DBT_DEVICEARRIVAL = 0x8000;       // system detected a new device
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;       // device is gone
        /// <summary>
        /// Only the two wParam events handled here get dispatched, and only for them is lParam read
        /// as a broadcast header.
        /// </summary>
        public void WndProc(ref Message m) {

            if (m.Msg != WM_DEVICECHANGE) return;

            switch (m.WParam.ToInt32()) {
                case DBT_DEVICEARRIVAL:
                    ProcessDeviceArrival(m);
                    break;
                case DBT_DEVICEREMOVECOMPLETE:
                    ProcessDeviceRemoval(m);
                    break;
            }
        }

        private void ProcessDeviceRemoval(Message m) {
            Trace.TraceInformation("DetectGPS.WndProc: DBT_DEVICEREMOVECOMPLETE");
            // lParam points to a DEV_BROADCAST_HDR, and offset 4 skips its 4-byte dbch_size to
            // reach dbch_devicetype.
            int type = System.Runtime.InteropServices.Marshal.ReadInt32(m.LParam, 4);  //3 is device type port
            if (DBT_DEVTYP_PORT == type) {

            }
        }
        private void ProcessDeviceArrival(Message m) {
            Trace.TraceInformation("DetectGPS.WndProc: DBT_DEVICEARRIVAL");
            // The scan runs on every arrival, before the device type is read, whatever kind of
            // device arrived.
            var Devices = GarminDevice.ScanForGarminDevices();

            int type = System.Runtime.InteropServices.Marshal.ReadInt32(m.LParam, 4);  //3 is device type port
            if (DBT_DEVTYP_PORT == type) {
            }
            if (DBT_DEVTYP_VOLUME == type) {

            }
        }
        #endregion
    }
}
