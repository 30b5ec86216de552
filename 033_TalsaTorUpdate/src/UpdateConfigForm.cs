/*
 * Edits the plugin's update configuration. OnLoad fills the channel list, binds the general
 * controls to the configuration and the per-channel controls to its current channel, then wires
 * the selection handler. Picking a channel makes it current and rebinds the per-channel controls,
 * while ticking the manual box marks Manual as specified and disables the day-count box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using TalsaTor.CommonUI;
using TalsaTor.Common;

namespace TalsaTor.Update
{
	public partial class UpdateConfigForm : BaseForm
	{
		public UpdateConfigForm( UpdatePlugin plugin )
		{
			InitializeComponent();

			FormHelper.SetCommonProperties( this, 9.75f );

			UpdatePlugin = plugin;
            
            this.HelpKey = "Update";
		}

		UpdatePlugin UpdatePlugin { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            myChannelsComboBox.DataSource = this.UpdatePlugin.Configuration.Channels;
            myChannelsComboBox.SelectedItem = this.UpdatePlugin.Configuration.CurrentChannel;
            // Subscribed only after the initial selection is set, so that setup does not run the
            // handler.
            myChannelsComboBox.SelectedIndexChanged += new EventHandler(ChannelComboBox_SelectedIndexChanged);

            updateConfigBindingSource.DataSource = UpdatePlugin.Configuration;
            channelTypeBindingSource.DataSource = UpdatePlugin.Configuration.CurrentChannel;

            // The day count is disabled only when Manual is true and also marked as specified.
            if (UpdatePlugin.Configuration.Manual && UpdatePlugin.Configuration.ManualSpecified)
                updateFreqNumericUpDown.Enabled = false;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        private void ChannelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChannelType channel = myChannelsComboBox.SelectedItem as ChannelType;
            if (channel == null)
                return;

            UpdatePlugin.Configuration.CurrentChannel = channel;

            // The binding source holds the previous channel object itself, so it must be pointed
            // at the new one.
            channelTypeBindingSource.DataSource = UpdatePlugin.Configuration.CurrentChannel;
        }

        private void ManualCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePlugin.Configuration.ManualSpecified = true;
            updateFreqNumericUpDown.Enabled = !manualCheckBox.Checked;
        }
	}
}
