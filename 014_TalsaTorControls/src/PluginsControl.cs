/*
 * Lists plugins in a read-only grid with single full-row selection and icon, name, description and
 * version columns. The grid is bound through a BindingSource to a sortable list of
 * PluginConfigurationView wrappers built from Plugins. When the grid selection changes,
 * SelectedPlugin is updated and ItemSelected is raised; a double-click raises ItemActivated
 * instead. SelectPlugin lets code pick a row by plugin ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TalsaTor.Interfaces;


namespace TalsaTor.Controls
{
	using TalsaTor.Common;

	using ViewModels;

	public class PluginsControl : UserControl
	{
		private DataGridView myPluginDataGridView;
		private BindingSource pluginCollectionBindingSource;
		private DataGridViewImageColumn iconDataGridViewImageColumn;
		private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn versionDataGridViewTextBoxColumn;
		private IContainer components = null;

		public PluginsControl()
		{
			InitializeComponent();
			// Mono's image cell cannot paint the Icon values bound to the icon column.
			myPluginDataGridView.CellFormatting += (s, e) => { if (e.Value is Icon icon) e.Value = icon.ToBitmap(); };
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<IPlugin> Plugins
        {
			set {
				// Each assignment builds a new wrapper list and replaces the data source; a null
				// list throws inside Select.
				pluginCollectionBindingSource.DataSource = new SortableBindingList<PluginConfigurationView>(
					value
						.Select(x => new PluginConfigurationView(x))
						.ToList());
			}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPlugin SelectedPlugin { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowDescription
        {
			get {
				return descriptionDataGridViewTextBoxColumn.Visible;
            }
			set
            {
				descriptionDataGridViewTextBoxColumn.Visible = value;
				// With the description shown, the name column sizes to its content and the
				// description fills the rest of the width; with it hidden, the name column fills
				// instead.
				nameDataGridViewTextBoxColumn.AutoSizeMode = (descriptionDataGridViewTextBoxColumn.Visible
					? DataGridViewAutoSizeColumnMode.AllCells
					: DataGridViewAutoSizeColumnMode.Fill
					);
			}
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowVersion
        {
			get {
				return versionDataGridViewTextBoxColumn.Visible;
            }
			set
            {
				versionDataGridViewTextBoxColumn.Visible = value;
			}
        }

		public void SelectPlugin(IPlugin plugin)
		{
			// A null plugin throws when ID is read.
			SelectPlugin(plugin.ID);
		}

		public void SelectPlugin(Guid id)
        {
			// Each row whose plugin ID matches is selected and raises ItemSelected; if none
			// matches, nothing changes and no event is raised.
			foreach(DataGridViewRow row in myPluginDataGridView.Rows)
            {
				var v = row.DataBoundItem as PluginConfigurationView;
				if (v == null || v.Plugin == null)
					continue;
				
				if (v.Plugin.ID == id)
				{
					row.Selected = true;
					SelectedPlugin = v.Plugin;

					ItemSelected?.Invoke(this, EventArgs.Empty);
                }
            }
        }

		private	bool SelectItem()
        {
			PluginConfigurationView view = pluginCollectionBindingSource.Current as PluginConfigurationView;
			// With no current item, for example in an empty list, this returns false and
			// SelectedPlugin keeps its value; a wrapper with no plugin clears SelectedPlugin and
			// also returns false.
			if (view == null)
				return false;

			SelectedPlugin = view.Plugin;
			return SelectedPlugin != null;
        }

		public event EventHandler ItemSelected;
		public event EventHandler ItemActivated;

		private void PluginDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (SelectItem())
				ItemActivated?.Invoke(this, EventArgs.Empty);
		}

		private void PluginDataGridView_SelectionChanged(object sender, EventArgs e)
		{
			if (SelectItem())
				ItemSelected?.Invoke(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.myPluginDataGridView = new DataGridView();
			this.iconDataGridViewImageColumn = new DataGridViewImageColumn();
			this.nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			this.descriptionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			this.versionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			this.pluginCollectionBindingSource = new BindingSource(this.components);
			((ISupportInitialize)(this.myPluginDataGridView)).BeginInit();
			((ISupportInitialize)(this.pluginCollectionBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// myPluginDataGridView
			// 
			this.myPluginDataGridView.AllowUserToAddRows = false;
			this.myPluginDataGridView.AllowUserToDeleteRows = false;
			this.myPluginDataGridView.AllowUserToResizeRows = false;
			this.myPluginDataGridView.AutoGenerateColumns = false;
			this.myPluginDataGridView.BackgroundColor = SystemColors.ControlLightLight;
			this.myPluginDataGridView.BorderStyle = BorderStyle.None;
			this.myPluginDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			this.myPluginDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.myPluginDataGridView.Columns.AddRange(new DataGridViewColumn[] {
				this.iconDataGridViewImageColumn,
				this.nameDataGridViewTextBoxColumn,
				this.descriptionDataGridViewTextBoxColumn,
				this.versionDataGridViewTextBoxColumn});
			this.myPluginDataGridView.DataSource = this.pluginCollectionBindingSource;
			this.myPluginDataGridView.Dock = DockStyle.Fill;
			this.myPluginDataGridView.Location = new Point(0, 0);
			this.myPluginDataGridView.MultiSelect = false;
			this.myPluginDataGridView.Name = "myPluginDataGridView";
			this.myPluginDataGridView.ReadOnly = true;
			this.myPluginDataGridView.RowHeadersVisible = false;
			this.myPluginDataGridView.RowTemplate.Height = 32;
			this.myPluginDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.myPluginDataGridView.Size = new Size(429, 364);
			this.myPluginDataGridView.TabIndex = 15;
			this.myPluginDataGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.PluginDataGridView_CellDoubleClick);
			this.myPluginDataGridView.SelectionChanged += new EventHandler(this.PluginDataGridView_SelectionChanged);
			// 
			// iconDataGridViewImageColumn
			// 
			this.iconDataGridViewImageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.iconDataGridViewImageColumn.DataPropertyName = "Icon";
			this.iconDataGridViewImageColumn.HeaderText = "";
			this.iconDataGridViewImageColumn.Name = "iconDataGridViewImageColumn";
			this.iconDataGridViewImageColumn.ReadOnly = true;
			this.iconDataGridViewImageColumn.Width = 5;
			// 
			// nameDataGridViewTextBoxColumn
			// 
			this.nameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
			this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
			this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
			this.nameDataGridViewTextBoxColumn.ReadOnly = true;
			this.nameDataGridViewTextBoxColumn.Width = 84;
			// 
			// descriptionDataGridViewTextBoxColumn
			// 
			this.descriptionDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
			this.descriptionDataGridViewTextBoxColumn.HeaderText = "Description";
			this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
			this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// versionDataGridViewTextBoxColumn
			// 
			this.versionDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.versionDataGridViewTextBoxColumn.DataPropertyName = "Version";
			this.versionDataGridViewTextBoxColumn.HeaderText = "Version";
			this.versionDataGridViewTextBoxColumn.Name = "versionDataGridViewTextBoxColumn";
			this.versionDataGridViewTextBoxColumn.ReadOnly = true;
			this.versionDataGridViewTextBoxColumn.Width = 96;
			// 
			// pluginCollectionBindingSource
			// 
			this.pluginCollectionBindingSource.DataSource = typeof(PluginConfigurationView);
			// 
			// PluginsControl
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.myPluginDataGridView);
			this.Font = new Font("Tahoma", 14.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "PluginsControl";
			this.Size = new Size(429, 364);
			((ISupportInitialize)(this.myPluginDataGridView)).EndInit();
			((ISupportInitialize)(this.pluginCollectionBindingSource)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
