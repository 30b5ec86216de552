/*
 * Provides a ribbon toolbar and status panel for a GPS layer. Start/Stop, Record, Centre, Mark and
 * Configure delegate to the layer. Text boxes show the fix state, satellite count, position, UTM,
 * horizontal error and link quality, taken from the layer's position updates and the NMEA
 * interpreter. Initialize binds a layer and its configuration, either directly or through
 * SetController, and UpdateUI syncs the buttons with them. OnLoad subscribes to layer events only
 * if Layer is already set, and OnClosing removes those subscriptions.
 */
using System;
using PrideLix.Utility;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrideLix.NMEA;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Geographic;
using TalsaTor.GPS.Plugins;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;
using TalsaTor.Interfaces.UI;
using TalsaTor.Plugins;
using Convert = TalsaTor.Geographic.Convert;

namespace TalsaTor.GPS.Controls
{
    internal partial class GPSLayerRibbonControl : InternalUserControl, IPluginControl
    {
        public GPSLayerRibbonControl()
        {
            InitializeComponent();
            myToolStrip.Renderer = new CustomToolbarRenderer();
            Text = "GPS Control";
        }

        public IPlugin Plugin { get; set; }
        
        

        /// <summary>
        /// Binds the given layer at once, unlike the parameterless constructor, which waits for
        /// SetController to find a layer.
        /// </summary>
        public GPSLayerRibbonControl(GPSLayer layer)
        {
            InitializeComponent();
            myToolStrip.Renderer = new CustomToolbarRenderer();
            Initialize(layer);
        }

        

        /// <summary>
        /// Returns true without changes if a controller is already set. Otherwise, once the base
        /// accepts the controller, it binds the first GPSLayer on the active map. If there is none,
        /// Layer stays null.
        /// </summary>
        public override bool SetController(IController controller)
        {
            if (Controller != null) return true;

            if (!base.SetController(controller))
            {
                return false;
            }

            var layer = Controller.Maps.Active.Layers.OfType<GPSLayer>().FirstOrDefault();
            if (layer != null) Initialize(layer);

            return true;
        }

        internal void Initialize(GPSLayer layer)
        {
            // Uses the layer's own controller, which may differ from the one passed to
            // SetController.
            base.SetController(layer.Controller);
            Layer = layer;
            Configuration = layer.Configuration;
            // UpdateUI reads Layer and Configuration, so both must be assigned before this call.
            UpdateUI();
        }

        /// <summary>
        /// Only switches Start/Stop and Record to their active look. Layer_Stopped and
        /// RecordButton_Click are what set them back to inactive.
        /// </summary>
        internal void UpdateUI()
        {
            myCentreButton.Enabled = Layer.IsStarted;
            myRecordButton.Enabled = Layer.IsStarted;

            if (Layer.IsStarted)
            {
                myStartStopButton.CheckState = CheckState.Checked;
                myStartStopButton.Image = Properties.Resources.control_stop_blue;
                myStartStopButton.Text = "Stop";
            }
            if (Configuration.Record)
            {
                myRecordButton.CheckState = CheckState.Checked;
                myRecordButton.Text = "Recording";
            }

            myCentreButton.Checked = Configuration.Centre;
            // Start/Stop stays disabled while no port is configured, whether Port is null or
            // empty.
            myStartStopButton.Enabled = !string.IsNullOrEmpty(Configuration.Port);
        }

        public GPSProfile Configuration { get; internal set; }

        public GPSLayer Layer { get; set; }

        private Coordinate CurrentCoordinate { get; set; }
        
        
        // Events

        private void ConfigureButton_Click(object sender, EventArgs e)
        {
            // Configure may change Port or Centre, so the buttons are re-evaluated afterwards.
            Layer.Configure();
            UpdateUI();
        }

        private void StartStopButton_Click(object sender, EventArgs e)
        {
            // Buttons are not changed here; the layer's Started and Stopped events update them.
            if (Layer.IsStarted)
            {
                Layer.Stop();
            }
            else
            {
                Layer.Start();
            }
        }

        private void MarkButton_Click(object sender, EventArgs e)
        {
            Layer.Mark();
        }

        private void TestButton_Click(object sender, EventArgs e)
        {
            // Opens a modal test form using the configured port and baud rate, owned by the parent
            // form.
            var form = new TestGPSForm(Configuration.Port, Configuration.Baud);
            form.ShowDialog(ParentForm);
        }

        private void RecordButton_Click(object sender, EventArgs e)
        {
            // Record toggles recording on the layer. The button then mirrors Configuration.Record
            // and shows either "Recording" or "Record".
            Layer.Record();
            myRecordButton.Checked = Configuration.Record;
            myRecordButton.Text = myRecordButton.Checked ? "Recording" : "Record";
        }

        protected override void OnLoad(EventArgs e)
        {
            Trace.TraceInformation("Test");
            try
            {
                // Configuration must be set before load, or the binding source receives null.
                gPSTrackingConfigBindingSource.DataSource = Configuration;
                NMEAManager.Interpreter.LinkQuality += Interpreter_LinkQuality;
                // Layer is null when no GPS layer has been bound, and then only link quality
                // updates arrive.
                if (Layer != null)
                {
                    Layer.PositionUpdate += Layer_PositionUpdate;
                    Layer.Started += Layer_Started;
                    Layer.Stopped += Layer_Stopped;
                    Layer.ConfigChanged += Layer_ConfigChanged;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error loading Configuration control:\r\n{0}", ex);
            }
        }

        protected override void OnClosed(FormClosedEventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void OnClosing(FormClosingEventArgs e)
        {
            try
            {
                // Detaches the handlers that OnLoad attached, so a closed control no longer
                // receives interpreter or layer events.
                NMEAManager.Interpreter.LinkQuality -= Interpreter_LinkQuality;

                base.OnClosing(e);
                if (Layer != null)
                {
                    Layer.PositionUpdate -= Layer_PositionUpdate;
                    Layer.Started -= Layer_Started;
                    Layer.Stopped -= Layer_Stopped;

                    Layer.ConfigChanged -= Layer_ConfigChanged;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error closing Configuration control:\r\n{0}", ex);
            }
        }

        void Interpreter_LinkQuality(object arg1, LinkQuality arg2)
        {
            // Shows the LinkQuality value through its ToString text.
            this.InvokeIfRequired(x => myLinkQuality.Text = arg2.ToString());
        }


        private void Layer_ConfigChanged(object sender, EventArgs e)
        {
            this.InvokeIfRequired(x =>
            {
                // Only the Centre toggle is refreshed when the configuration changes.
                myCentreButton.Checked = Configuration.Centre;
            });
        }

        /// <summary>
        /// Resets Start/Stop to its idle look. The enabled flags read Layer.IsStarted rather than
        /// assuming false.
        /// </summary>
        private void Layer_Stopped(object sender, EventArgs e)
        {
            myStartStopButton.CheckState = CheckState.Unchecked;
            myStartStopButton.Text = "Start";
            myStartStopButton.Image = Properties.Resources.control_play_blue;
            myMarkButton.Enabled = Layer.IsStarted;
            myCentreButton.Enabled = Layer.IsStarted;
            myRecordButton.Enabled = Layer.IsStarted;
        }

        /// <summary>
        /// Same as Layer_Stopped, but sets the running look.
        /// </summary>
        private void Layer_Started(object sender, EventArgs e)
        {
            myStartStopButton.CheckState = CheckState.Checked;
            myStartStopButton.Text = "Stop";
            myStartStopButton.Image = Properties.Resources.control_stop_blue;
            myMarkButton.Enabled = Layer.IsStarted;
            myCentreButton.Enabled = Layer.IsStarted;
            myRecordButton.Enabled = Layer.IsStarted;
        }

        private void Layer_PositionUpdate(object sender, PositionItemEventArgs e)
        {
            this.InvokeIfRequired(x =>
            {
                try
                {
                    // FIX_OBTAINED shows "Lock" and FIX_LOST shows "No Lock". Any other value
                    // keeps the previous text and writes "Unknown" only if the box is empty.
                    if (e.Item.Fix == PositionItem.FIX_OBTAINED)
                    {
                        myFixTextBox.Text = "Lock";
                    }
                    else if (e.Item.Fix == PositionItem.FIX_LOST)
                    {
                        myFixTextBox.Text = "No Lock";
                    }
                    else if (string.IsNullOrEmpty(myFixTextBox.Text))
                    {
                        myFixTextBox.Text = "Unknown";
                    }
                        
                    
                    // A null satellite count leaves the previous count shown.
                    if (e.Item.NumSatellites != null)
                    {
                        numSatellitesTextBox.Text = e.Item.NumSatellites.Value.ToString();
                    }
                    // With no position, both coordinate boxes are cleared and Mark is disabled.
                    if (e.Item.Position == null)
                    {
                        myPositionTextBox.Text = string.Empty;
                        myUTMTextBox.Text = string.Empty;
                        myMarkButton.Enabled = false;
                    }
                    else
                    {
                        // A missing altitude becomes 0. For example, lat 51.5, lon -0.1 and a null
                        // altitude give a coordinate at height 0.
                        CurrentCoordinate = new GeographicCoordinate(e.Item.Position.Value.lat,
                                                                  e.Item.Position.Value.lon,
                                                                  e.Item.Altitude ?? 0);
                        // For example, an HError of 3.456 is shown as "±3.46 m". A null value
                        // keeps the previous text.
                        if (e.Item.HError != null)
                        {
                            myErrorTextBox.Text = string.Format("±{0:0.00} m", e.Item.HError);
                        }
                        myMarkButton.Enabled = true;
                        myPositionTextBox.Text = CurrentCoordinate.ToString();
                        // Convert is the TalsaTor.Geographic alias, not System.Convert.
                        var latlon = Convert.ToUTM(CurrentCoordinate);
                        myUTMTextBox.Text = string.Format("{0}", latlon);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Error updating position:\r\n{0}", ex);
                }
            }
                            );
        }


        #region Menu

        private void CentreButton_Click(object sender, EventArgs e)
        {
            // Centre's checked state is not set here; Layer_ConfigChanged refreshes it.
            Layer.Centre();
        }


        #endregion

        /// <summary>
        /// Raises the docking Closing notification with CloseReason.UserClosing and cancel set to
        /// false, rather than closing the control directly.
        /// </summary>
        private void CloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((IDockControl)this).RaiseClosing(this, new FormClosingEventArgs(CloseReason.UserClosing, false));
        }


    }
}
