using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls {
    partial class FeaturesListControl {
        private System.Collections.Generic.List<IFeature> m_features;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private ContextMenuStrip myHeaderContextMenuStrip;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
            this.components = new System.ComponentModel.Container ();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle ();
            this.myHeaderContextMenuStrip = new System.Windows.Forms.ContextMenuStrip (this.components);
            this.featureCollectionDataGridView = new System.Windows.Forms.DataGridView ();
            this.featureCollectionBindingSource = new System.Windows.Forms.BindingSource (this.components);
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.IsSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn ();
            ((System.ComponentModel.ISupportInitialize) (this.featureCollectionDataGridView)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.featureCollectionBindingSource)).BeginInit ();
            this.SuspendLayout ();
            this.myHeaderContextMenuStrip.Name = "myContextMenuStrip";
            this.myHeaderContextMenuStrip.Size = new System.Drawing.Size (61, 4);
            this.featureCollectionDataGridView.AllowUserToAddRows = false;
            this.featureCollectionDataGridView.AllowUserToDeleteRows = false;
            this.featureCollectionDataGridView.AllowUserToResizeRows = false;
            this.featureCollectionDataGridView.AutoGenerateColumns = false;
            this.featureCollectionDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.featureCollectionDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.featureCollectionDataGridView.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn3,
            this.IsSelected});
            this.featureCollectionDataGridView.DataSource = this.featureCollectionBindingSource;
            this.featureCollectionDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.featureCollectionDataGridView.Location = new System.Drawing.Point (0, 0);
            this.featureCollectionDataGridView.Margin = new System.Windows.Forms.Padding (2);
            this.featureCollectionDataGridView.Name = "featureCollectionDataGridView";
            this.featureCollectionDataGridView.RowHeadersVisible = false;
            this.featureCollectionDataGridView.RowTemplate.Height = 24;
            this.featureCollectionDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.featureCollectionDataGridView.Size = new System.Drawing.Size (388, 343);
            this.featureCollectionDataGridView.TabIndex = 2;
            this.featureCollectionDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler (this.FeatureCollectionDataGridView_CellContentClick);
            this.featureCollectionDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler (this.FeatureCollectionDataGridView_CellPainting);
            this.featureCollectionDataGridView.SelectionChanged += new System.EventHandler (this.FeatureCollectionDataGridView_SelectionChanged);
            this.featureCollectionDataGridView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler (this.FeatureCollectionDataGridView_MouseDoubleClick);
            this.featureCollectionBindingSource.DataSource = typeof (TalsaTor.Data.FeatureModel.Feature);
            this.dataGridViewTextBoxColumn19.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn19.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn19.HeaderText = "Name";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.Width = 60;
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Text";
            this.dataGridViewTextBoxColumn5.HeaderText = "Text";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn8.DataPropertyName = "ObjectType";
            this.dataGridViewTextBoxColumn8.HeaderText = "Type";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 56;
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "DateTime";
            dataGridViewCellStyle12.Format = "G";
            dataGridViewCellStyle12.NullValue = null;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn3.HeaderText = "Date/Time";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 83;
            this.IsSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.IsSelected.HeaderText = "Selected";
            this.IsSelected.Name = "IsSelected";
            this.IsSelected.Width = 55;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add (this.featureCollectionDataGridView);
            this.Margin = new System.Windows.Forms.Padding (2);
            this.Name = "FeaturesListControl";
            this.Size = new System.Drawing.Size (388, 343);
            ((System.ComponentModel.ISupportInitialize) (this.featureCollectionDataGridView)).EndInit ();
            ((System.ComponentModel.ISupportInitialize) (this.featureCollectionBindingSource)).EndInit ();
            this.ResumeLayout (false);

        }

        #endregion

        private DataGridView featureCollectionDataGridView;
        private BindingSource featureCollectionBindingSource;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewCheckBoxColumn IsSelected;
    }
}
