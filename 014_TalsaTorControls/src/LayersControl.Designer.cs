namespace TalsaTor.Controls
{
    partial class LayersControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.myTreeView = new Aga.Controls.Tree.TreeViewAdv();
            this.nameTreeColumn = new Aga.Controls.Tree.TreeColumn();
            this.visibleTreeColumn = new Aga.Controls.Tree.TreeColumn();
            this.menuTreeColumn = new Aga.Controls.Tree.TreeColumn();
            this.nodeIcon = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeTextBox = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.roCheckBox = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.visibleCheckBox = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.menuNodeIcon = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.myAddLayerButton = new System.Windows.Forms.ToolStripButton();
            this.myRemoveLayerButton = new System.Windows.Forms.ToolStripButton();
            this.myLayerOptionsButton = new System.Windows.Forms.ToolStripButton();
            this.zoomToExtentsButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.myAddFolderButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.myRefreshButton = new System.Windows.Forms.ToolStripButton();
            this.myLayerContextMenuControl = new TalsaTor.Controls.LayerContextMenuControl();
            this.myFeatureContextMenuControl = new TalsaTor.Controls.FeatureContextMenuControl();
            this.myMapContextMenuControl = new TalsaTor.Controls.MapContextMenuControl();
            this.myToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTreeView
            // 
            this.myTreeView.AllowDrop = true;
            this.myTreeView.AutoHeaderHeight = true;
            this.myTreeView.AutoRowHeight = true;
            this.myTreeView.BackColor = System.Drawing.SystemColors.Window;
            this.myTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myTreeView.ColumnHeaderHeight = 28;
            this.myTreeView.Columns.Add(this.nameTreeColumn);
            this.myTreeView.Columns.Add(this.visibleTreeColumn);
            this.myTreeView.Columns.Add(this.menuTreeColumn);
            this.myTreeView.DefaultToolTipProvider = null;
            this.myTreeView.DisplayDraggingNodes = true;
            this.myTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTreeView.DragDropMarkColor = System.Drawing.Color.DarkRed;
            this.myTreeView.DragDropMarkWidth = 5F;
            this.myTreeView.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myTreeView.FullRowSelect = true;
            this.myTreeView.FullRowSelectActiveColor = System.Drawing.SystemColors.ActiveCaption;
            this.myTreeView.FullRowSelectInactiveColor = System.Drawing.SystemColors.InactiveCaption;
            this.myTreeView.HighlightDropPosition = false;
            this.myTreeView.KeepNodesExpanded = true;
            this.myTreeView.LineColor = System.Drawing.SystemColors.ControlDark;
            this.myTreeView.Location = new System.Drawing.Point(0, 39);
            this.myTreeView.Model = null;
            this.myTreeView.Name = "myTreeView";
            this.myTreeView.NodeControls.Add(this.nodeIcon);
            this.myTreeView.NodeControls.Add(this.nodeTextBox);
            this.myTreeView.NodeControls.Add(this.roCheckBox);
            this.myTreeView.NodeControls.Add(this.visibleCheckBox);
            this.myTreeView.NodeControls.Add(this.menuNodeIcon);
            this.myTreeView.NodeFilter = null;
            this.myTreeView.Root = null;
            this.myTreeView.RowHeight = 24;
            this.myTreeView.SelectedNode = null;
            this.myTreeView.Size = new System.Drawing.Size(612, 478);
            this.myTreeView.TabIndex = 3;
            this.myTreeView.UseColumns = true;
            this.myTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TreeView_ItemDrag);
            this.myTreeView.NodeMouseClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.TreeView_NodeMouseClick);
            this.myTreeView.SelectionChanged += new System.EventHandler(this.TreeView_SelectionChanged);
            this.myTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeView_DragDrop);
            this.myTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeView_DragOver);
            // 
            // nameTreeColumn
            // 
            this.nameTreeColumn.Header = "Name";
            this.nameTreeColumn.SortOrder = System.Windows.Forms.SortOrder.None;
            this.nameTreeColumn.TooltipText = "Layer Name";
            this.nameTreeColumn.Width = 80;
            // 
            // visibleTreeColumn
            // 
            this.visibleTreeColumn.Header = "";
            this.visibleTreeColumn.SortOrder = System.Windows.Forms.SortOrder.None;
            this.visibleTreeColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.visibleTreeColumn.TooltipText = "Is the item visible";
            this.visibleTreeColumn.Width = 35;
            // 
            // menuTreeColumn
            // 
            this.menuTreeColumn.Header = "Menu";
            this.menuTreeColumn.SortOrder = System.Windows.Forms.SortOrder.None;
            this.menuTreeColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.menuTreeColumn.TooltipText = "Layer Menu";
            // 
            // nodeIcon
            // 
            this.nodeIcon.DataPropertyName = "Icon";
            this.nodeIcon.LeftMargin = 1;
            this.nodeIcon.ParentColumn = this.nameTreeColumn;
            this.nodeIcon.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeTextBox
            // 
            this.nodeTextBox.DataPropertyName = "Name";
            this.nodeTextBox.EditEnabled = true;
            this.nodeTextBox.IncrementalSearchEnabled = true;
            this.nodeTextBox.LeftMargin = 3;
            this.nodeTextBox.ParentColumn = this.nameTreeColumn;
            this.nodeTextBox.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // roCheckBox
            // 
            this.roCheckBox.DataPropertyName = "ReadOnly";
            this.roCheckBox.EditEnabled = true;
            this.roCheckBox.LeftMargin = 0;
            this.roCheckBox.ParentColumn = null;
            // 
            // visibleCheckBox
            // 
            this.visibleCheckBox.DataPropertyName = "Visible";
            this.visibleCheckBox.EditEnabled = true;
            this.visibleCheckBox.LeftMargin = 15;
            this.visibleCheckBox.ParentColumn = this.visibleTreeColumn;
            // 
            // menuNodeIcon
            // 
            this.menuNodeIcon.DataPropertyName = "MenuIcon";
            this.menuNodeIcon.LeftMargin = 1;
            this.menuNodeIcon.ParentColumn = this.menuTreeColumn;
            this.menuNodeIcon.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // myToolStrip
            // 
            this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myAddLayerButton,
            this.myRemoveLayerButton,
            this.myLayerOptionsButton,
            this.zoomToExtentsButton,
            this.toolStripSeparator1,
            this.myAddFolderButton,
            this.toolStripSeparator6,
            this.myRefreshButton});
            this.myToolStrip.Location = new System.Drawing.Point(0, 0);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(612, 39);
            this.myToolStrip.TabIndex = 4;
            // 
            // myAddLayerButton
            // 
            this.myAddLayerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.myAddLayerButton.Image = global::TalsaTor.Controls.Properties.Resources.LayerAdd_32x;
            this.myAddLayerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myAddLayerButton.Name = "myAddLayerButton";
            this.myAddLayerButton.Size = new System.Drawing.Size(36, 36);
            this.myAddLayerButton.Text = "Add Layer";
            this.myAddLayerButton.ToolTipText = "Add a Layer to the map";
            this.myAddLayerButton.Click += new System.EventHandler(this.AddLayerButton_Click);
            // 
            // myRemoveLayerButton
            // 
            this.myRemoveLayerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.myRemoveLayerButton.Image = global::TalsaTor.Controls.Properties.Resources.LayerRemove_32x;
            this.myRemoveLayerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myRemoveLayerButton.Name = "myRemoveLayerButton";
            this.myRemoveLayerButton.Size = new System.Drawing.Size(36, 36);
            this.myRemoveLayerButton.Text = "Remove Layer";
            this.myRemoveLayerButton.ToolTipText = "Remove a Layer from the map";
            this.myRemoveLayerButton.Click += new System.EventHandler(this.RemoveLayerButton_Click);
            // 
            // myLayerOptionsButton
            // 
            this.myLayerOptionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.myLayerOptionsButton.Image = global::TalsaTor.Controls.Properties.Resources.LayerProperties_32x;
            this.myLayerOptionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myLayerOptionsButton.Name = "myLayerOptionsButton";
            this.myLayerOptionsButton.Size = new System.Drawing.Size(36, 36);
            this.myLayerOptionsButton.Text = "Layer Properties";
            this.myLayerOptionsButton.ToolTipText = "Show properties for currently selected layer";
            this.myLayerOptionsButton.Click += new System.EventHandler(this.LayerPropertiesMenuItem_Click);
            // 
            // zoomToExtentsButton
            // 
            this.zoomToExtentsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomToExtentsButton.Image = global::TalsaTor.Controls.Properties.Resources.LayerExtents_32x;
            this.zoomToExtentsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomToExtentsButton.Name = "zoomToExtentsButton";
            this.zoomToExtentsButton.Size = new System.Drawing.Size(36, 36);
            this.zoomToExtentsButton.Text = "Zoom To Extents";
            this.zoomToExtentsButton.ToolTipText = "Zoom To Layer Extents";
            this.zoomToExtentsButton.Click += new System.EventHandler(this.ZoomToLayerExtentsMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // myAddFolderButton
            // 
            this.myAddFolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.myAddFolderButton.Image = global::TalsaTor.Controls.Properties.Resources.FolderAdd_32x;
            this.myAddFolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myAddFolderButton.Name = "myAddFolderButton";
            this.myAddFolderButton.Size = new System.Drawing.Size(36, 36);
            this.myAddFolderButton.Text = "Add Folder";
            this.myAddFolderButton.ToolTipText = "Add Folder to current map";
            this.myAddFolderButton.Click += new System.EventHandler(this.AddFolderButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 39);
            // 
            // myRefreshButton
            // 
            this.myRefreshButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.myRefreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.myRefreshButton.Image = global::TalsaTor.Controls.Properties.Resources.Synchronize_32x;
            this.myRefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myRefreshButton.Name = "myRefreshButton";
            this.myRefreshButton.Size = new System.Drawing.Size(36, 36);
            this.myRefreshButton.Text = "Refresh";
            this.myRefreshButton.ToolTipText = "Refresh Control";
            this.myRefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // myLayerContextMenuControl
            // 
            this.myLayerContextMenuControl.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLayerContextMenuControl.Name = "myLayerContextMenuControl";
            this.myLayerContextMenuControl.Size = new System.Drawing.Size(227, 256);
            // 
            // myFeatureContextMenuControl
            // 
            this.myFeatureContextMenuControl.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myFeatureContextMenuControl.Name = "myFeatureContextMenuControl";
            this.myFeatureContextMenuControl.Size = new System.Drawing.Size(190, 208);
            // 
            // myMapContextMenuControl
            // 
            this.myMapContextMenuControl.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myMapContextMenuControl.Name = "myMapContextMenuControl";
            this.myMapContextMenuControl.Size = new System.Drawing.Size(180, 160);
            // 
            // LayersControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.myTreeView);
            this.Controls.Add(this.myToolStrip);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LayersControl";
            this.Size = new System.Drawing.Size(612, 517);
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Aga.Controls.Tree.TreeViewAdv myTreeView;
        private System.Windows.Forms.ToolStrip myToolStrip;
        private System.Windows.Forms.ToolStripButton myAddLayerButton;
        private System.Windows.Forms.ToolStripButton myRemoveLayerButton;
        private System.Windows.Forms.ToolStripButton zoomToExtentsButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Aga.Controls.Tree.TreeColumn nameTreeColumn;
        private Aga.Controls.Tree.TreeColumn visibleTreeColumn;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIcon;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox roCheckBox;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox visibleCheckBox;
        private System.Windows.Forms.ToolStripButton myRefreshButton;
        private System.Windows.Forms.ToolStripButton myLayerOptionsButton;
        private Aga.Controls.Tree.TreeColumn menuTreeColumn;
        private Aga.Controls.Tree.NodeControls.NodeIcon menuNodeIcon;
        private System.Windows.Forms.ToolStripButton myAddFolderButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private LayerContextMenuControl myLayerContextMenuControl;
        private FeatureContextMenuControl myFeatureContextMenuControl;
        private MapContextMenuControl myMapContextMenuControl;
    }
}
