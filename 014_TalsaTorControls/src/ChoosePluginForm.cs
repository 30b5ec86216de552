using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Dialog listing plugins; Selected holds the one the user picked (OK or double click).
    /// </summary>
    public class ChoosePluginForm : BaseDialog
    {
        protected readonly PluginsControl myPluginsControl;

        public ChoosePluginForm(List<IPlugin> plugins)
        {
            myPluginsControl = new PluginsControl { Dock = DockStyle.Fill, ShowVersion = false, Plugins = plugins };
            myPluginsControl.ItemSelected += (s, e) => myOKButton.Enabled = true;
            myPluginsControl.ItemActivated += (s, e) =>
            {
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.Add(myPluginsControl);
            myPluginsControl.BringToFront();
            ClientSize = new System.Drawing.Size(480, 300);
            FormBorderStyle = FormBorderStyle.Sizable;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Choose Plugin";
            if (plugins.Count != 0) myPluginsControl.SelectPlugin(plugins[0]);
        }

        /// <summary>
        /// The chosen plugin, or null when nothing is selected.
        /// </summary>
        public IPlugin Selected => myPluginsControl.SelectedPlugin;
    }

    /// <summary>
    /// Chooses the plugin that handles an action, optionally remembering the choice.
    /// </summary>
    public class ActionSelectForm : ChoosePluginForm
    {
        private readonly CheckBox myStickyCheckBox = new CheckBox { Text = "Always use this choice", AutoSize = true, Location = new System.Drawing.Point(12, 14) };

        public ActionSelectForm(List<IPlugin> plugins) : base(plugins)
        {
            myBottomPanel.Controls.Add(myStickyCheckBox);
            Text = "Choose Action";
        }

        public IPlugin Plugin => Selected;

        /// <summary>
        /// True when the user asked for the choice to be remembered.
        /// </summary>
        public bool MakeSticky => myStickyCheckBox.Checked;
    }

    /// <summary>
    /// Chooses the layer plugin that creates a new layer.
    /// </summary>
    public class AddLayerForm : ChoosePluginForm
    {
        public AddLayerForm(IController controller)
            : base(controller.Plugins.FindAll(x => x is ILayerPlugin))
        {
            Text = "Add Layer";
        }

        public new ILayerPlugin Selected => base.Selected as ILayerPlugin;
    }

    /// <summary>
    /// Orders plugins; OK writes each one's position in the list to its Index and to its data in
    /// the configuration.
    /// </summary>
    public class ChangePluginOrderForm : BaseDialog
    {
        private readonly ListBox myListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", IntegralHeight = false };

        public ChangePluginOrderForm(List<IPlugin> plugins)
        {
            // In the order the menus show them: by Index, the rest as loaded.
            plugins.OrderBy(x => x.Index).ToList().ForEach(x => myListBox.Items.Add(x));
            var up = new Button { Text = "Up", Location = new System.Drawing.Point(12, 10), Size = new System.Drawing.Size(60, 27) };
            var down = new Button { Text = "Down", Location = new System.Drawing.Point(78, 10), Size = new System.Drawing.Size(60, 27) };
            up.Click += (s, e) => Move(-1);
            down.Click += (s, e) => Move(1);
            myBottomPanel.Controls.Add(up);
            myBottomPanel.Controls.Add(down);
            Controls.Add(myListBox);
            myListBox.BringToFront();
            ClientSize = new System.Drawing.Size(360, 300);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Plugin Order";
            myOKButton.Click += (s, e) =>
            {
                for (int i = 0; i < myListBox.Items.Count; i++)
                {
                    var plugin = (IPlugin)myListBox.Items[i];
                    plugin.Index = i;
                    Configuration.Current.Plugins.Where(x => x.Plugin == plugin).ToList().ForEach(x => x.Index = i);
                }
            };
        }

        private void Move(int offset)
        {
            int index = myListBox.SelectedIndex, to = index + offset;
            if (index < 0 || to < 0 || to >= myListBox.Items.Count) return;
            var item = myListBox.Items[index];
            myListBox.Items.RemoveAt(index);
            myListBox.Items.Insert(to, item);
            myListBox.SelectedIndex = to;
        }
    }
}
