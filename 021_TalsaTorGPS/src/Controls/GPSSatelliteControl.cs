using System;
using PrideLix.Utility;
using System.Windows.Forms;
using PrideLix.NMEA;
using TalsaTor.Controls;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.GPS.Controls
{
    /// <summary>
    /// Lists the satellites in view with their elevation, azimuth and signal strength.
    /// </summary>
    public class GPSSatelliteControl : InternalUserControl, IPluginControl
    {
        private readonly ListView m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Sorting = SortOrder.Ascending };

        public GPSSatelliteControl()
        {
            Text = "Satellites";
            m_list.Columns.Add("PRN", 50);
            m_list.Columns.Add("Elevation", 70);
            m_list.Columns.Add("Azimuth", 70);
            m_list.Columns.Add("SNR", 50);
            Controls.Add(m_list);
        }

        public IPlugin Plugin { get; set; }

        protected override void OnShown(EventArgs e)
        {
            NMEAManager.Interpreter.SatelliteRecieved += Interpreter_SatelliteRecieved;
            base.OnShown(e);
        }

        protected override void OnClosing(FormClosingEventArgs e)
        {
            base.OnClosing(e);
            NMEAManager.Interpreter.SatelliteRecieved -= Interpreter_SatelliteRecieved;
        }

        /// <summary>
        /// One row per PRN, replaced when the satellite is reported again.
        /// </summary>
        private void Interpreter_SatelliteRecieved(object sender, Satellite satellite)
        {
            m_list.InvokeIfRequired(x =>
            {
                // Two-digit keys keep the ascending text sort in numeric order: PRN 5 gives "05",
                // which sorts before "12". From 100 on this fails, since "100" sorts before "11".
                var key = satellite.PRN.ToString("00");
                // RemoveByKey does nothing when the key is absent, so the first report of a
                // satellite simply adds its row.
                x.Items.RemoveByKey(key);
                x.Items.Add(new ListViewItem(new[] { key, satellite.Elevation?.ToString(), satellite.Azimuth?.ToString(), satellite.SNR?.ToString() }) { Name = key });
            });
        }
    }
}
