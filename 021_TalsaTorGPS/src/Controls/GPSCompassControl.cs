/*
 * Shows the bearings reported by the shared NMEA interpreter on a compass display. Handlers are
 * attached when the control is shown and detached when it closes, so readings reach the compass
 * only while it is open. Each reading goes through InvokeIfRequired before the compass is updated.
 * Magnetic variation events are subscribed alongside bearings but pass nothing to the compass.
 */
using System;
using PrideLix.Utility;
using System.Windows.Forms;
using PrideLix.GPSControl;
using PrideLix.NMEA;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.GPS.Controls
{
    public partial class GPSCompassControl : InternalUserControl, IPluginControl
    {
        public GPSCompassControl()
        {
            InitializeComponent();
            // ResizeRedraw repaints the whole control on every resize, not just the newly exposed
            // area.
            ResizeRedraw = true;
            Text = "GPS Compass";
        }

        protected override void OnShown(EventArgs e)
        {
            NMEAManager.Interpreter.BearingRecieved += Interpreter_BearingRecieved;
            NMEAManager.Interpreter.MagVar += Interpreter_MagVar;
            base.OnShown(e);
        }

        protected override void OnClosing(FormClosingEventArgs e)
        {
            base.OnClosing(e);
            NMEAManager.Interpreter.BearingRecieved -= Interpreter_BearingRecieved;
            NMEAManager.Interpreter.MagVar -= Interpreter_MagVar;
        }

        public TalsaTor.Interfaces.IPlugin Plugin { get; set; }

        
        private void Interpreter_MagVar(object arg1, float arg2)
        {
            myCompassControl.InvokeIfRequired(x =>
            {
            });
        }

        void Interpreter_BearingRecieved(object arg1, float arg2)
        {
            // arg2 is passed straight through as the new bearing value.
            myCompassControl.InvokeIfRequired(x => x.UpdateBearing(arg2));
        }
    }
}
