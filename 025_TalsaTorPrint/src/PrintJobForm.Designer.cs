namespace TalsaTor.Print
{
    partial class PrintJobForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource printJobsBindingSource;
        private System.Windows.Forms.DataGridView printJobsDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn myIDCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn myNameCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn myStateCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn myPrinterCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn myOwnerCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn myPagesCol;
        private System.Windows.Forms.DataGridViewButtonColumn myDeleteCol;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.printJobsDataGridView = new System.Windows.Forms.DataGridView();
            this.myIDCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myPrinterCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myOwnerCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myPagesCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myStateCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myDeleteCol = new System.Windows.Forms.DataGridViewButtonColumn();
            this.printJobsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printJobsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printJobsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // myBottomPanel
            // 
            this.myBottomPanel.Location = new System.Drawing.Point(0, 169);
            this.myBottomPanel.Size = new System.Drawing.Size(861, 48);
            // 
            // myCancelButton
            // 
            this.myCancelButton.Location = new System.Drawing.Point(434, 13);
            // 
            // myOKButton
            // 
            this.myOKButton.Location = new System.Drawing.Point(351, 13);
            // 
            // printJobsDataGridView
            // 
            this.printJobsDataGridView.AllowUserToAddRows = false;
            this.printJobsDataGridView.AllowUserToDeleteRows = false;
            this.printJobsDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.printJobsDataGridView.AutoGenerateColumns = false;
            this.printJobsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.printJobsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.myIDCol,
            this.myNameCol,
            this.myPrinterCol,
            this.myOwnerCol,
            this.myPagesCol,
            this.myStateCol,
            this.myDeleteCol});
            this.printJobsDataGridView.DataSource = this.printJobsBindingSource;
            this.printJobsDataGridView.Location = new System.Drawing.Point(12, 12);
            this.printJobsDataGridView.MultiSelect = false;
            this.printJobsDataGridView.Name = "printJobsDataGridView";
            this.printJobsDataGridView.ReadOnly = true;
            this.printJobsDataGridView.RowHeadersVisible = false;
            this.printJobsDataGridView.Size = new System.Drawing.Size(837, 139);
            this.printJobsDataGridView.TabIndex = 14;
            this.printJobsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.PrintJobsDataGridView_CellContentClick);
            // 
            // myIDCol
            // 
            this.myIDCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.myIDCol.DataPropertyName = "ID";
            this.myIDCol.HeaderText = "ID";
            this.myIDCol.Name = "myIDCol";
            this.myIDCol.ReadOnly = true;
            this.myIDCol.Width = 45;
            // 
            // myNameCol
            // 
            this.myNameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.myNameCol.DataPropertyName = "Name";
            this.myNameCol.HeaderText = "Name";
            this.myNameCol.Name = "myNameCol";
            this.myNameCol.ReadOnly = true;
            // 
            // myPrinterCol
            // 
            this.myPrinterCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.myPrinterCol.DataPropertyName = "Printer";
            this.myPrinterCol.HeaderText = "Printer";
            this.myPrinterCol.Name = "myPrinterCol";
            this.myPrinterCol.ReadOnly = true;
            this.myPrinterCol.Width = 71;
            // 
            // myOwnerCol
            // 
            this.myOwnerCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.myOwnerCol.DataPropertyName = "Owner";
            this.myOwnerCol.HeaderText = "Owner";
            this.myOwnerCol.Name = "myOwnerCol";
            this.myOwnerCol.ReadOnly = true;
            this.myOwnerCol.Width = 71;
            // 
            // myPagesCol
            // 
            this.myPagesCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.myPagesCol.DataPropertyName = "Pages";
            this.myPagesCol.HeaderText = "Pages";
            this.myPagesCol.Name = "myPagesCol";
            this.myPagesCol.ReadOnly = true;
            this.myPagesCol.Width = 67;
            // 
            // myStateCol
            // 
            this.myStateCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.myStateCol.DataPropertyName = "State";
            this.myStateCol.HeaderText = "State";
            this.myStateCol.Name = "myStateCol";
            this.myStateCol.ReadOnly = true;
            this.myStateCol.Width = 63;
            // 
            // myDeleteCol
            // 
            this.myDeleteCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = "Delete";
            this.myDeleteCol.DefaultCellStyle = dataGridViewCellStyle2;
            this.myDeleteCol.HeaderText = "Delete";
            this.myDeleteCol.Name = "myDeleteCol";
            this.myDeleteCol.ReadOnly = true;
            this.myDeleteCol.Width = 50;
            // 
            // printJobsBindingSource
            // 
            this.printJobsBindingSource.DataSource = typeof(PrintJob);
            // 
            // PrintJobForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 217);
            this.Controls.Add(this.printJobsDataGridView);
            this.Name = "PrintJobForm";
            this.Text = "Print Jobs";
            this.Controls.SetChildIndex(this.myBottomPanel, 0);
            this.Controls.SetChildIndex(this.printJobsDataGridView, 0);
            this.myBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.printJobsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printJobsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
