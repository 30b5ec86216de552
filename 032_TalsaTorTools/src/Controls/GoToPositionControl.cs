/*
 * A one-line position box. Go parses the text as a geographic coordinate and tells the window
 * showing the active map to navigate there; text that does not parse is reported as an error
 * instead.
 */
using System;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.Tools.Controls
{
    /// <summary>
    /// Moves the active map's window to a typed position.
    /// </summary>
    public class GoToPositionControl : InternalUserControl, IPluginControl
    {
        internal readonly TextBox Position = new TextBox { Dock = DockStyle.Fill };
        internal readonly Button Go = new Button { Dock = DockStyle.Right, Text = "Go" };

        public GoToPositionControl()
        {
            Text = "Go To Position";
            // The control is made exactly as tall as the text box, so it occupies a single row.
            Height = Position.Height;
            Controls.AddRange(new Control[] { Position, Go });
            Go.Click += (s, e) => GoTo();
        }

        public IPlugin Plugin { get; set; }

        void GoTo()
        {
            if (!GeographicCoordinate.TryParse(Position.Text, out var coordinate))
            {
                Controller.UIManager.DisplayError("Error parsing coordinates: {0}", Position.Text);
                return;
            }

            // When FindWindow finds no window for the active map it returns null, and then nothing
            // happens and no error is shown.
            Controller.UIManager.FindWindow(Controller.Maps.Active)?.Navigator.NavigateTo(coordinate);
        }
    }
}
