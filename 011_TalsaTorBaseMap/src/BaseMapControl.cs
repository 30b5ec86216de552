/*
 * Shows the features of a base map layer in a user control: a list of selected features above a
 * property grid for the chosen one. Assigning Selected fills the list, and the list's selection
 * drives what the grid shows. When an edit in the grid is validated, a RefreshLayer command goes
 * through the controller. A context menu on the header label saves the layer's map data through
 * its map manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaTor.BaseMap.Properties;
using TalsaTor.Controls;
using TalsaTor.Controls.FormDecorators;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.BaseMap
{
	/// <summary>
	/// Displays the properties and layer options for a <see cref="BaseMapLayer"/> in a scrollable pane
	/// </summary>
	public class BaseMapControl : LayerPropertiesControlBase
	{
		/// <summary>
		/// Backing list for Selected; it may be null, which the setter treats like an empty list.
		/// </summary>
		List<SimpleFeature> m_selected;

		#region Construction
		private System.Windows.Forms.ImageList mySmallImageList;
		private System.Windows.Forms.ImageList myLargeImageList;
		private System.Windows.Forms.SplitContainer mySplitContainer;
		private System.Windows.Forms.PropertyGrid myPropertyGrid;
		private System.Windows.Forms.ListBox myListBox;
		private System.Windows.Forms.Label mySelectedItemsLabel;
		private System.Windows.Forms.Panel myPanel;
		private System.Windows.Forms.ContextMenuStrip myContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem saveChangesToolStripMenuItem;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseMapControl"/> class.
		/// </summary>
		/// <param name="layer">The base map layer to display.</param>
		/// <param name="controller">The controller.</param>
		public BaseMapControl(IBaseMapLayer layer, IController controller)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// This runs before the design-mode check, so the decorator is also applied in the
			// designer.
			new AutoValidateDecorator().Decorate(controller, this);

			// go no further when designtime
			if (DesignMode)
				return;

			// These asserts and the wiring below run only outside design mode.
			Trace.Assert(layer != null);
			Trace.Assert(controller != null);
			Layer = layer;
			SetController(controller);
		}


		#endregion

		internal List<SimpleFeature> Selected
		{
			get { return m_selected; }
			// Clearing the list resets its selection to -1, so setting index 0 raises
			// SelectedIndexChanged, which loads the grid. A null or empty list raises no such
			// event, so the grid is cleared directly.
			set
			{
				m_selected = value;
				myListBox.Items.Clear();
				if (m_selected != null)
					myListBox.Items.AddRange(m_selected.ToArray());

				// this will update the properties grid
				if (myListBox.Items.Count > 0)
					myListBox.SelectedIndex = 0;
				else
					myPropertyGrid.SelectedObject = null;
			}
		}

		private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			myPropertyGrid.SelectedObject = myListBox.SelectedItem;
		}

		private void PropertyGrid_Validated(object sender, EventArgs e)
		{
			// Redraws the layer after each validated edit. Re-assigning the selected item then
			// makes the grid re-read its values.
			Controller.Execute(new RefreshLayer(Layer));
			myPropertyGrid.SelectedObject = myListBox.SelectedItem;
		}

		private void SaveChangesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The cast is needed because MapManager belongs to the concrete BaseMapLayer
				// class.
				var layer = Layer as BaseMapLayer;

				// it should never be null, because you can't right-click if it's null
				if (layer == null)
				{
					MessageBox.Show(Controller.MainForm as IWin32Window, "Layer is null, cannot save");
					return;
				}

				layer.MapManager.Save();

				// the save seems to mess something up - this will get it back on track
				myPropertyGrid.SelectedObject = myListBox.SelectedItem;
			}
			catch (Exception ex)
			{
				// Any failure while saving is shown to the user rather than thrown.
				MessageBox.Show(Controller.MainForm as IWin32Window, "Error saving: \r\n" + ex.Message);
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			mySmallImageList = new System.Windows.Forms.ImageList(components);
			myLargeImageList = new System.Windows.Forms.ImageList(components);
			mySplitContainer = new System.Windows.Forms.SplitContainer();
			myPanel = new System.Windows.Forms.Panel();
			myListBox = new System.Windows.Forms.ListBox();
			mySelectedItemsLabel = new System.Windows.Forms.Label();
			myContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
			saveChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			myPropertyGrid = new System.Windows.Forms.PropertyGrid();
			((System.ComponentModel.ISupportInitialize)(mySplitContainer)).BeginInit();
			mySplitContainer.Panel1.SuspendLayout();
			mySplitContainer.Panel2.SuspendLayout();
			mySplitContainer.SuspendLayout();
			myPanel.SuspendLayout();
			myContextMenuStrip.SuspendLayout();
			SuspendLayout();
			// 
			// mySmallImageList
			// 
			mySmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			mySmallImageList.ImageSize = new System.Drawing.Size(16, 16);
			mySmallImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// myLargeImageList
			// 
			myLargeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			myLargeImageList.ImageSize = new System.Drawing.Size(48, 48);
			myLargeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mySplitContainer
			// 
			mySplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			mySplitContainer.Location = new System.Drawing.Point(0, 31);
			mySplitContainer.Name = "mySplitContainer";
			mySplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// mySplitContainer.Panel1
			// 
			mySplitContainer.Panel1.Controls.Add(myPanel);
			// 
			// mySplitContainer.Panel2
			// 
			mySplitContainer.Panel2.Controls.Add(myPropertyGrid);
			mySplitContainer.Size = new System.Drawing.Size(383, 578);
			mySplitContainer.SplitterDistance = 137;
			mySplitContainer.TabIndex = 14;
			// 
			// myPanel
			// 
			myPanel.Controls.Add(myListBox);
			myPanel.Controls.Add(mySelectedItemsLabel);
			myPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			myPanel.Location = new System.Drawing.Point(0, 0);
			myPanel.Name = "myPanel";
			myPanel.Size = new System.Drawing.Size(383, 137);
			myPanel.TabIndex = 2;
			// 
			// myListBox
			// 
			myListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			myListBox.FormattingEnabled = true;
			myListBox.ItemHeight = 14;
			myListBox.Location = new System.Drawing.Point(0, 36);
			myListBox.Name = "myListBox";
			myListBox.Size = new System.Drawing.Size(383, 101);
			myListBox.TabIndex = 0;
			myListBox.SelectedIndexChanged += ListBox_SelectedIndexChanged;
			// 
			// mySelectedItemsLabel
			// 
			mySelectedItemsLabel.ContextMenuStrip = myContextMenuStrip;
			mySelectedItemsLabel.Dock = System.Windows.Forms.DockStyle.Top;
			mySelectedItemsLabel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			mySelectedItemsLabel.Location = new System.Drawing.Point(0, 0);
			mySelectedItemsLabel.Name = "mySelectedItemsLabel";
			mySelectedItemsLabel.Size = new System.Drawing.Size(383, 36);
			mySelectedItemsLabel.TabIndex = 1;
			mySelectedItemsLabel.Text = "Selected Items";
			mySelectedItemsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// myContextMenuStrip
			// 
			myContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            saveChangesToolStripMenuItem});
			myContextMenuStrip.Name = "contextMenuStrip1";
			myContextMenuStrip.Size = new System.Drawing.Size(230, 26);
			// 
			// saveChangesToolStripMenuItem
			// 
			saveChangesToolStripMenuItem.Image = global::TalsaTor.BaseMap.Properties.Resources.layer_save;
			saveChangesToolStripMenuItem.Name = "saveChangesToolStripMenuItem";
			saveChangesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			saveChangesToolStripMenuItem.Text = "Save Basemap Layer Changes";
			saveChangesToolStripMenuItem.Click += SaveChangesToolStripMenuItem_Click;
			// 
			// myPropertyGrid
			// 
			myPropertyGrid.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			myPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			myPropertyGrid.LineColor = System.Drawing.SystemColors.ControlDark;
			myPropertyGrid.Location = new System.Drawing.Point(0, 0);
			myPropertyGrid.Name = "myPropertyGrid";
			myPropertyGrid.Size = new System.Drawing.Size(383, 437);
			myPropertyGrid.TabIndex = 0;
			myPropertyGrid.ToolbarVisible = false;
			myPropertyGrid.Validated += PropertyGrid_Validated;
			// 
			// BaseMapControl
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			Controls.Add(mySplitContainer);
			Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Name = "BaseMapControl";
			Size = new System.Drawing.Size(383, 609);
			Controls.SetChildIndex(mySplitContainer, 0);
			mySplitContainer.Panel1.ResumeLayout(false);
			mySplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(mySplitContainer)).EndInit();
			mySplitContainer.ResumeLayout(false);
			myPanel.ResumeLayout(false);
			myContextMenuStrip.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion
	}
}
