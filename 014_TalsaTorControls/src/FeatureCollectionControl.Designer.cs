using System.ComponentModel;
using System.Windows.Forms;
namespace TalsaTor.Controls
{

    partial class FeatureCollectionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private global::System.Windows.Forms.ContextMenuStrip myHeaderContextMenuStrip;
        private global::System.Windows.Forms.BindingSource featureCollectionBindingSource;
        private global::System.Windows.Forms.DataGridView featureCollectionDataGridView;
        private DataGridViewImageColumn iconDataGridViewImageColumn;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn textDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IsSelected;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.myHeaderContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.featureCollectionDataGridView = new System.Windows.Forms.DataGridView();
            this.featureCollectionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.iconDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsSelected = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.featureCollectionDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.featureCollectionBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // myHeaderContextMenuStrip
            // 
            this.myHeaderContextMenuStrip.Name = "myContextMenuStrip";
            this.myHeaderContextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // featureCollectionDataGridView
            // 
            this.featureCollectionDataGridView.AllowUserToAddRows = false;
            this.featureCollectionDataGridView.AllowUserToDeleteRows = false;
            this.featureCollectionDataGridView.AllowUserToResizeRows = false;
            this.featureCollectionDataGridView.AutoGenerateColumns = false;
            this.featureCollectionDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.featureCollectionDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.featureCollectionDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iconDataGridViewImageColumn,
            this.nameDataGridViewTextBoxColumn,
            this.typeDataGridViewTextBoxColumn,
            this.textDataGridViewTextBoxColumn,
            this.IsSelected});
            this.featureCollectionDataGridView.DataSource = this.featureCollectionBindingSource;
            this.featureCollectionDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.featureCollectionDataGridView.Location = new System.Drawing.Point(0, 0);
            this.featureCollectionDataGridView.Margin = new System.Windows.Forms.Padding(2);
            this.featureCollectionDataGridView.Name = "featureCollectionDataGridView";
            this.featureCollectionDataGridView.ReadOnly = true;
            this.featureCollectionDataGridView.RowHeadersVisible = false;
            this.featureCollectionDataGridView.RowTemplate.Height = 24;
            this.featureCollectionDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.featureCollectionDataGridView.Size = new System.Drawing.Size(388, 343);
            this.featureCollectionDataGridView.TabIndex = 2;
            this.featureCollectionDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.FeatureCollectionDataGridView_CellContentClick);
            this.featureCollectionDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.FeatureCollectionDataGridView_CellPainting);
            this.featureCollectionDataGridView.SelectionChanged += new System.EventHandler(this.FeatureCollectionDataGridView_SelectionChanged);
            this.featureCollectionDataGridView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FeatureCollectionDataGridView_MouseDoubleClick);
            // 
            // featureCollectionBindingSource
            // 
            this.featureCollectionBindingSource.DataSource = typeof(TalsaTor.Controls.FeatureCollectionControl.FeatureDisplayModel);
            // 
            // iconDataGridViewImageColumn
            // 
            this.iconDataGridViewImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.iconDataGridViewImageColumn.DataPropertyName = "Icon";
            this.iconDataGridViewImageColumn.HeaderText = "Icon";
            this.iconDataGridViewImageColumn.Name = "iconDataGridViewImageColumn";
            this.iconDataGridViewImageColumn.ReadOnly = true;
            this.iconDataGridViewImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.iconDataGridViewImageColumn.Width = 5;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            this.nameDataGridViewTextBoxColumn.Width = 60;
            // 
            // typeDataGridViewTextBoxColumn
            // 
            this.typeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
            this.typeDataGridViewTextBoxColumn.HeaderText = "Type";
            this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
            this.typeDataGridViewTextBoxColumn.ReadOnly = true;
            this.typeDataGridViewTextBoxColumn.Width = 56;
            // 
            // textDataGridViewTextBoxColumn
            // 
            this.textDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.textDataGridViewTextBoxColumn.DataPropertyName = "Text";
            this.textDataGridViewTextBoxColumn.HeaderText = "Text";
            this.textDataGridViewTextBoxColumn.Name = "textDataGridViewTextBoxColumn";
            this.textDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // IsSelected
            // 
            this.IsSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.IsSelected.DataPropertyName = "IsSelected";
            this.IsSelected.HeaderText = "Selected";
            this.IsSelected.Name = "IsSelected";
            this.IsSelected.ReadOnly = true;
            this.IsSelected.Width = 74;
            // 
            // FeatureCollectionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.featureCollectionDataGridView);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FeatureCollectionControl";
            this.Size = new System.Drawing.Size(388, 343);
            ((System.ComponentModel.ISupportInitialize)(this.featureCollectionDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.featureCollectionBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
