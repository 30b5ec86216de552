namespace TalsaTor.Controls
{
    partial class LayerCollectionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.layersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layersDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.layersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layersDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // layersBindingSource
            // 
            this.layersBindingSource.DataSource = typeof(TalsaTor.Interfaces.ILayerCollection);
            // 
            // layersDataGridView
            // 
            this.layersDataGridView.AllowUserToAddRows = false;
            this.layersDataGridView.AllowUserToDeleteRows = false;
            this.layersDataGridView.AutoGenerateColumns = false;
            this.layersDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.layersDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.layersDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.layersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.layersDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn1,
            this.dataGridViewTextBoxColumn2});
            this.layersDataGridView.DataSource = this.layersBindingSource;
            this.layersDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layersDataGridView.Location = new System.Drawing.Point(0, 0);
            this.layersDataGridView.Name = "layersDataGridView";
            this.layersDataGridView.ReadOnly = true;
            this.layersDataGridView.RowHeadersVisible = false;
            this.layersDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.layersDataGridView.Size = new System.Drawing.Size(429, 282);
            this.layersDataGridView.TabIndex = 1;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewImageColumn1.DataPropertyName = "Icon";
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.MinimumWidth = 32;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Width = 32;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Type";
            this.dataGridViewTextBoxColumn2.HeaderText = "Type";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // LayerCollectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layersDataGridView);
            this.Name = "LayerCollectionControl";
            this.Size = new System.Drawing.Size(429, 282);
            ((System.ComponentModel.ISupportInitialize)(this.layersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layersDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource layersBindingSource;
        private System.Windows.Forms.DataGridView layersDataGridView;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
