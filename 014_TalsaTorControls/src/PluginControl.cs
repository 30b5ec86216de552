using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Data;
using TalsaTor.Controls.ViewModels;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Grid of the configured plugins beside the loaded ones; when Editable, the Enabled column can
    /// be changed, and PluginData returns the edited list.
    /// </summary>
    public class PluginControl : UserControl
    {
        private readonly DataGridView myDataGridView;
        private readonly BindingSource myBindingSource = new BindingSource();
        private List<PluginConfigurationView> m_views;
        private IPluginManager m_manager;

        public PluginControl()
        {
            myDataGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                ReadOnly = true,
                DataSource = myBindingSource
            };
            myDataGridView.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Enabled", HeaderText = "Enabled", Width = 60 });
            myDataGridView.Columns.Add(new DataGridViewImageColumn { DataPropertyName = "Icon", HeaderText = "", Width = 24, ReadOnly = true });
            myDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Name", Width = 200, ReadOnly = true });
            myDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Type", HeaderText = "Type", Width = 250, ReadOnly = true });
            myDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Assembly", HeaderText = "Assembly", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, ReadOnly = true });
            myDataGridView.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Loaded", HeaderText = "Loaded", Width = 60, ReadOnly = true });
            // Mono's image cell cannot paint the Icon values bound to the icon column.
            myDataGridView.CellFormatting += (s, e) => { if (e.Value is Icon icon) e.Value = icon.ToBitmap(); };
            Controls.Add(myDataGridView);
        }

        /// <summary>
        /// The plugin manager whose loaded plugins are matched with the configured ones by type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPluginManager Manager
        {
            get => m_manager;
            set
            {
                m_manager = value;
                var loaded = m_manager?.Plugins ?? new List<IPlugin>();
                m_views = Configuration.Current.Plugins
                    .Select(x => new PluginConfigurationView(loaded.FirstOrDefault(p => p.Type == x.Type), x))
                    .ToList();
                myBindingSource.DataSource = new SortableBindingList<PluginConfigurationView>(m_views);
            }
        }

        /// <summary>
        /// Lets the user switch plugins on and off.
        /// </summary>
        [DefaultValue(false)]
        public bool Editable
        {
            get => !myDataGridView.ReadOnly;
            set => myDataGridView.ReadOnly = !value;
        }

        /// <summary>
        /// The configured plugins as edited, or null before a Manager is set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PluginData> PluginData => m_views?.Select(x => x.PluginData).ToList();
    }
}
