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
    /// Shows the NMEA sentences as they arrive from the receiver.
    /// </summary>
    public class GPSNMEAControl : InternalUserControl, IPluginControl
    {
        private readonly TextBox m_text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f) };

        public GPSNMEAControl()
        {
            Text = "GPS Raw";
            Controls.Add(m_text);
        }

        public IPlugin Plugin { get; set; }

        protected override void OnShown(EventArgs e)
        {
            NMEAManager.Interpreter.RawString += Interpreter_RawString;
            base.OnShown(e);
        }

        protected override void OnClosing(FormClosingEventArgs e)
        {
            base.OnClosing(e);
            NMEAManager.Interpreter.RawString -= Interpreter_RawString;
        }

        /// <summary>
        /// Keeps the last 32k characters so the box does not grow without end.
        /// </summary>
        private void Interpreter_RawString(object sender, string text)
        {
            m_text.InvokeIfRequired(x =>
            {
                // The check runs before appending: at 40000 characters the first 20000 are
                // dropped, then the new text is added, so the box can pass 32768 by one sentence
                // before it is cut again.
                if (x.TextLength > 32768) x.Text = x.Text.Substring(x.TextLength / 2);
                x.AppendText(text);
            });
        }
    }
}
