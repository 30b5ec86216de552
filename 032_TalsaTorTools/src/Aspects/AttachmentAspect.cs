/*
 * Shows the attachments of the current feature as rows of name and path in a read-only grid, and
 * lets the user add files through a file dialog or by dropping them on the control, and delete the
 * selected row. Setting Feature loads the list from AttachmentManager into the binding source that
 * feeds the grid. Adding and deleting both go through AttachmentManager. After adding, the list is
 * reloaded from AttachmentManager, so the grid shows what the manager stored.
 */
namespace TalsaTor.Tools.Aspects
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TalsaTor.Controls;
    using TalsaTor.Core;
    using TalsaTor.Data;
    using TalsaTor.Interfaces;

    /// <summary>
    /// Summary description for AttachmentAspect.
    /// </summary>
    public class AttachmentAspect : FeatureAspectBase
    {
        /// <summary>
        /// Holds the list that is bound to the grid. It stays null until a feature is set, and is
        /// replaced each time the attachments are reloaded.
        /// </summary>
        private List<PathType> m_attachments;

        public AttachmentAspect()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();

            this.Text = "Attachments";

            this.HelpKey = "AttachmentAspect";
        }

        public override IFeature Feature
        {
            get => base.Feature;

            set
            {
                base.Feature = value;
                this.Enabled = value != null;
                // Clears the binding before reloading, so the rows of the previous feature are not
                // left showing when the new feature is null.
                this.attachmentTypeBindingSource.DataSource = null;
                if (this.Feature == null)
                {
                    return;
                }

                m_attachments = AttachmentManager.GetAttachments(this.Feature);
                this.attachmentTypeBindingSource.DataSource = m_attachments;
            }
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            // With no feature set, the drag is refused, so no drop can reach AddFiles.
            if (this.Feature == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            base.OnDragEnter(e);

            // Only file-list drags get the Copy effect. Any other data keeps whatever effect the
            // base call left.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);

            this.AddFiles((string[])e.Data.GetData(DataFormats.FileDrop));
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // The height is the button panel plus the grid height from TotalHeight, clamped to the
            // range 100 to 600. For example, 36 + 30 = 66 gives 100, and 36 + 700 = 736 gives 600.
            // The width is taken unchanged from the proposed size.
            var height = this.panel1.Height + this.attachmentTypeDataGridView.TotalHeight(600, 60);

            if (height < 100)
            {
                height = 100;
            }

            if (height > 600)
            {
                height = 600;
            }

            return new Size(proposedSize.Width, height);
        }

        private void AddFiles(string[] files)
        {
            if (this.Feature == null)
            {
                return;
            }

            // Files are added only when the feature is found in a layer of the controller's maps.
            // Otherwise the call returns without doing anything.
            var layer = this.Controller.Maps.FindLayer(this.Feature);
            if (layer == null)
            {
                return;
            }

            // Gives the binding source a list before the adds when none has been loaded and there
            // are files to add.
            if (m_attachments == null && files.Length > 0)
            {
                m_attachments = new PathTypeCollection();
                this.attachmentTypeBindingSource.DataSource = m_attachments;
            }

            foreach (var fileName in files)
            {
                AttachmentManager.AddAttachment(this.Feature, fileName, "");
            }

            // Rebinds to a fresh list from the manager instead of appending the file names, so the
            // rows match what was actually stored.
            m_attachments = AttachmentManager.GetAttachments(this.Feature);
            this.attachmentTypeBindingSource.DataSource = m_attachments;

            this.attachmentTypeDataGridView.Refresh();
            // Passing false tells bound controls that the items changed but the properties did
            // not.
            this.attachmentTypeBindingSource.ResetBindings(false);
        }

        private void AddFilesButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Add Attachments";
            dialog.Multiselect = true;
            // The using block disposes the dialog on both OK and cancel.
            using (dialog)
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                this.AddFiles(dialog.FileNames);
            }
        }

        private void AttachmentTypeDataGridView_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Rows that are not bound to a PathType are skipped.
            if (e.Row.DataBoundItem is not PathType existing)
            {
                return;
            }

            // The grid has already removed this row, so only the manager needs updating.
            AttachmentManager.RemoveAttachment(this.Feature, existing, "");
        }

        private void AttachmentTypeDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            this.myDeleteButton.Enabled = true;
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (this.attachmentTypeDataGridView.SelectedRows.Count == 0)
            {
                return;
            }

            // Only the first selected row is handled on each click.
            var attachment = this.attachmentTypeDataGridView.SelectedRows[0].DataBoundItem as PathType;
            AttachmentManager.RemoveAttachment(this.Feature, attachment, "");

            // remove from list
            if (this.attachmentTypeDataGridView.SelectedRows.Count > 0)
            {
                // Removes the row from the grid by index, after the manager has removed the
                // attachment.
                this.attachmentTypeDataGridView.Rows.RemoveAt(this.attachmentTypeDataGridView.SelectedRows[0].Index);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components = null;
        private ToolTip toolTip1;
        private BindingSource attachmentTypeBindingSource;
        private DataGridView attachmentTypeDataGridView;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Button myAddFilesButton;
        private Button myDeleteButton;
        private Panel panel1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip1 = new ToolTip(this.components);
            this.attachmentTypeBindingSource = new BindingSource(this.components);
            this.attachmentTypeDataGridView = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.myAddFilesButton = new Button();
            this.myDeleteButton = new Button();
            this.panel1 = new Panel();
            ((ISupportInitialize)this.attachmentTypeBindingSource).BeginInit();
            ((ISupportInitialize)this.attachmentTypeDataGridView).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // attachmentTypeBindingSource
            // 
            this.attachmentTypeBindingSource.DataSource = typeof(PathType);
            // 
            // attachmentTypeDataGridView
            // 
            this.attachmentTypeDataGridView.AllowUserToAddRows = false;
            this.attachmentTypeDataGridView.AutoGenerateColumns = false;
            this.attachmentTypeDataGridView.BackgroundColor = SystemColors.ControlLightLight;
            this.attachmentTypeDataGridView.BorderStyle = BorderStyle.None;
            this.attachmentTypeDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.attachmentTypeDataGridView.Columns.AddRange(this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn2);
            this.attachmentTypeDataGridView.DataSource = this.attachmentTypeBindingSource;
            this.attachmentTypeDataGridView.Dock = DockStyle.Fill;
            this.attachmentTypeDataGridView.Location = new Point(0, 36);
            this.attachmentTypeDataGridView.Margin = new Padding(3, 4, 3, 4);
            this.attachmentTypeDataGridView.Name = "attachmentTypeDataGridView";
            this.attachmentTypeDataGridView.ReadOnly = true;
            this.attachmentTypeDataGridView.RowHeadersVisible = false;
            this.attachmentTypeDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.attachmentTypeDataGridView.Size = new System.Drawing.Size(213, 264);
            this.attachmentTypeDataGridView.TabIndex = 1;
            this.attachmentTypeDataGridView.SelectionChanged += new EventHandler(this.AttachmentTypeDataGridView_SelectionChanged);
            this.attachmentTypeDataGridView.UserDeletedRow += new DataGridViewRowEventHandler(this.AttachmentTypeDataGridView_UserDeletedRow);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 66;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Path";
            this.dataGridViewTextBoxColumn2.HeaderText = "Path";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // myAddFilesButton
            // 
            this.myAddFilesButton.Location = new Point(3, 4);
            this.myAddFilesButton.Margin = new Padding(3, 4, 3, 4);
            this.myAddFilesButton.Name = "myAddFilesButton";
            this.myAddFilesButton.Size = new System.Drawing.Size(87, 28);
            this.myAddFilesButton.TabIndex = 2;
            this.myAddFilesButton.Text = "Add Files...";
            this.myAddFilesButton.UseVisualStyleBackColor = true;
            this.myAddFilesButton.Click += new EventHandler(this.AddFilesButton_Click);
            // 
            // myDeleteButton
            // 
            this.myDeleteButton.Location = new Point(96, 4);
            this.myDeleteButton.Margin = new Padding(3, 4, 3, 4);
            this.myDeleteButton.Name = "myDeleteButton";
            this.myDeleteButton.Size = new System.Drawing.Size(87, 28);
            this.myDeleteButton.TabIndex = 3;
            this.myDeleteButton.Text = "Delete";
            this.myDeleteButton.UseVisualStyleBackColor = true;
            this.myDeleteButton.Click += new EventHandler(this.DeleteButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myAddFilesButton);
            this.panel1.Controls.Add(this.myDeleteButton);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(213, 36);
            this.panel1.TabIndex = 4;
            // 
            // AttachmentAspect
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.Controls.Add(this.attachmentTypeDataGridView);
            this.Controls.Add(this.panel1);
            this.Name = "AttachmentAspect";
            this.Size = new System.Drawing.Size(213, 300);
            ((ISupportInitialize)this.attachmentTypeBindingSource).EndInit();
            ((ISupportInitialize)this.attachmentTypeDataGridView).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
