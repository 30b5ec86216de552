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
    /// Shows the latest fix of the GPS: position, altitude, speed, bearing, errors and time.
    /// </summary>
    public class GPSLocationControl : InternalUserControl, IPluginControl
    {
        private readonly PropertyGrid m_grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };

        public GPSLocationControl()
        {
            Text = "GPS Location";
            Controls.Add(m_grid);
        }

        public IPlugin Plugin { get; set; }

        protected override void OnShown(EventArgs e)
        {
            // The handler is attached only while shown; OnClosing removes it, so a closed control
            // gets no more fixes.
            NMEAManager.Interpreter.PositionUpdate += Interpreter_PositionUpdate;
            base.OnShown(e);
        }

        protected override void OnClosing(FormClosingEventArgs e)
        {
            base.OnClosing(e);
            NMEAManager.Interpreter.PositionUpdate -= Interpreter_PositionUpdate;
        }

        private void Interpreter_PositionUpdate(object sender, PositionItem item)
        {
            // The grid shows the received item itself; each fix replaces the whole selection.
            m_grid.InvokeIfRequired(x => x.SelectedObject = item);
        }
    }
}
