/*
 * Shows a right-click menu for one map layer and turns each item click into a command run through
 * the shared controller. Callers first hand over the controller with SetController, then call Show
 * with a layer. Show stores the layer, writes its name into the header box and opens the menu.
 * OnOpening then hides or disables items to fit the layer's interfaces, its read-only flag, the
 * clipboard and the control the menu was opened from. Click handlers read Layer when clicked, so
 * they act on the layer passed to the latest Show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;

using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using TalsaTor.Core;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Each menu action needs Controller to be set through SetController before any item is
    /// clicked.
    /// </summary>
    public class LayerContextMenuControl : ContextMenuStrip, IControllable
    {
        #region Windows Form Designer generated code

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private ToolStripMenuItem AddLayerMenuItem;
        private ToolStripMenuItem RemoveLayerMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem CutLayerMenuItem;
        private ToolStripMenuItem CopyLayerMenuItem;
        private ToolStripMenuItem PasteFeatureMenuItem;
        private ToolStripMenuItem UndeleteFeatureMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem ZoomToExtentsMenuItem;
        private ToolStripMenuItem ExportLayerMenuItem;
        private ToolStripMenuItem PropertiesMenuItem;
        private ToolStripMenuItem NewLayerMenuItem;
        private ToolStripMenuItem AddFolderMenuItem;
        private ToolStripMenuItem ExportLayerTemplate;
        private ToolStripMenuItem ExportLayerData;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Read-only, borderless bold box placed at the top of the menu as a header for the layer
        /// name.
        /// </summary>
        private ToolStripTextBox LabelTextBox;
        private ToolStripMenuItem ShowFeaturesMenuItem;

        /// <summary>
        /// Handlers are wired once here and read Layer only when clicked, so one menu instance
        /// serves every layer it is shown for.
        /// </summary>
        public LayerContextMenuControl() 
        {
            InitializeComponent();

            // menu item actions

            NewLayerMenuItem.Click += (s, e) => 
                Controller.Execute(new PromptForLayer(Layer as ILayerContainer));

            // The new group layer is added inside the clicked layer, which is its parent container.
            AddFolderMenuItem.Click += (s, e) => Controller.Execute(
                new AddLayer(
                    new GroupLayer(), 
                    Layer as ILayerContainer,
                    false,
                    false,
                    true));

            // Unlike the other handlers, this one passes a second argument of true along with the
            // layer.
            RemoveLayerMenuItem.Click += (s, e) => Controller.Execute(new RemoveLayer(Layer, true));

            CutLayerMenuItem.Click += (s, e) => Controller.Execute(new CutLayer(Layer));
            CopyLayerMenuItem.Click += (s, e) => Controller.Execute(new CopyLayer(Layer));
            PasteFeatureMenuItem.Click += (s, e) => Controller.Execute(new PasteFeature(Layer as IFeatureContainer));
            // Undelete is called directly on the layer rather than through the controller; a layer
            // without ISupportUndo makes this do nothing.
            UndeleteFeatureMenuItem.Click += (s, e) =>
            {
                // if this is a supports undo feature container, undelete the latest deleted items
                ((Layer as ISupportUndo))?.Undelete();
            };

            ZoomToExtentsMenuItem.Click += (s, e) => Controller.Execute(new ZoomToLayerExtents(Layer));
            // Only layers that are IFeatureContainer show this item, and only the IFeature entries
            // of that container are passed on.
            ShowFeaturesMenuItem.Click += (s, e) => Controller.Execute(
                new ShowFeatureCollection((Layer as IFeatureContainer).OfType<IFeature>()));

            ExportLayerData.Click += (s, e) => Controller.Execute(new ExportFile(""));
            ExportLayerTemplate.Click += (s, e) => Controller.Execute(new SaveLayerTemplate(Layer, ""));

            PropertiesMenuItem.Click += (s, e) => Controller.Execute(new ShowLayerProperties(Layer));
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerContextMenuControl));
            this.AddLayerMenuItem = new ToolStripMenuItem();
            this.NewLayerMenuItem = new ToolStripMenuItem();
            this.AddFolderMenuItem = new ToolStripMenuItem();
            this.RemoveLayerMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.CutLayerMenuItem = new ToolStripMenuItem();
            this.CopyLayerMenuItem = new ToolStripMenuItem();
            this.PasteFeatureMenuItem = new ToolStripMenuItem();
            this.UndeleteFeatureMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.ZoomToExtentsMenuItem = new ToolStripMenuItem();
            this.ExportLayerMenuItem = new ToolStripMenuItem();
            this.ExportLayerTemplate = new ToolStripMenuItem();
            this.ExportLayerData = new ToolStripMenuItem();
            this.PropertiesMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.LabelTextBox = new ToolStripTextBox();
            this.ShowFeaturesMenuItem = new ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // AddLayerMenuItem
            // 
            this.AddLayerMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.NewLayerMenuItem,
            this.AddFolderMenuItem
            });
            this.AddLayerMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.LayerAdd_16x;
            this.AddLayerMenuItem.Name = "AddLayerMenuItem";
            this.AddLayerMenuItem.Size = new Size(226, 24);
            this.AddLayerMenuItem.Text = "Add Layer";
            // 
            // NewLayerMenuItem
            // 
            this.NewLayerMenuItem.Image = (System.Drawing.Image)(resources.GetObject("NewLayerMenuItem.Image"));
            this.NewLayerMenuItem.Name = "NewLayerMenuItem";
            this.NewLayerMenuItem.Size = new Size(156, 24);
            this.NewLayerMenuItem.Text = "New Layer...";
            // 
            // AddFolderMenuItem
            // 
            this.AddFolderMenuItem.Image = (System.Drawing.Image)(resources.GetObject("AddFolderMenuItem.Image"));
            this.AddFolderMenuItem.Name = "AddFolderMenuItem";
            this.AddFolderMenuItem.Size = new Size(156, 24);
            this.AddFolderMenuItem.Text = "New Folder";
            // 
            // RemoveLayerMenuItem
            // 
            this.RemoveLayerMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.LayerRemove_16x;
            this.RemoveLayerMenuItem.Name = "RemoveLayerMenuItem";
            this.RemoveLayerMenuItem.Size = new Size(226, 24);
            this.RemoveLayerMenuItem.Text = "Remove Layer";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(223, 6);
            // 
            // CutLayerMenuItem
            // 
            this.CutLayerMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.Cut_16x;
            this.CutLayerMenuItem.Name = "CutLayerMenuItem";
            this.CutLayerMenuItem.Size = new Size(226, 24);
            this.CutLayerMenuItem.Text = "Cut";
            // 
            // CopyLayerMenuItem
            // 
            this.CopyLayerMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.Copy_16x;
            this.CopyLayerMenuItem.Name = "CopyLayerMenuItem";
            this.CopyLayerMenuItem.Size = new Size(226, 24);
            this.CopyLayerMenuItem.Text = "Copy";
            // 
            // PasteFeatureMenuItem
            // 
            this.PasteFeatureMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.Paste_16x;
            this.PasteFeatureMenuItem.Name = "PasteFeatureMenuItem";
            this.PasteFeatureMenuItem.Size = new Size(226, 24);
            this.PasteFeatureMenuItem.Text = "Paste Feature";
            // 
            // UndeleteFeatureMenuItem
            // 
            this.UndeleteFeatureMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.Undo_16x;
            this.UndeleteFeatureMenuItem.Name = "UndeleteFeatureMenuItem";
            this.UndeleteFeatureMenuItem.Size = new Size(226, 24);
            this.UndeleteFeatureMenuItem.Text = "Undelete Feature";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(223, 6);
            // 
            // ZoomToExtentsMenuItem
            // 
            this.ZoomToExtentsMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.LayerExtents_16x;
            this.ZoomToExtentsMenuItem.Name = "ZoomToExtentsMenuItem";
            this.ZoomToExtentsMenuItem.Size = new Size(226, 24);
            this.ZoomToExtentsMenuItem.Text = "Zoom to Layer Extents";
            // 
            // ExportLayerMenuItem
            // 
            this.ExportLayerMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.ExportLayerTemplate,
            this.ExportLayerData});
            this.ExportLayerMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.LayerExport_16x;
            this.ExportLayerMenuItem.Name = "ExportLayerMenuItem";
            this.ExportLayerMenuItem.Size = new Size(226, 24);
            this.ExportLayerMenuItem.Text = "Export";
            // 
            // ExportLayerTemplate
            // 
            this.ExportLayerTemplate.Name = "ExportLayerTemplate";
            this.ExportLayerTemplate.Size = new Size(235, 24);
            this.ExportLayerTemplate.Text = "Export Layer Template...";
            // 
            // ExportLayerData
            // 
            this.ExportLayerData.Name = "ExportLayerData";
            this.ExportLayerData.Size = new Size(235, 24);
            this.ExportLayerData.Text = "Export Layer Data...";
            // 
            // PropertiesMenuItem
            // 
            this.PropertiesMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.LayerProperties_16x;
            this.PropertiesMenuItem.Name = "PropertiesMenuItem";
            this.PropertiesMenuItem.Size = new Size(226, 24);
            this.PropertiesMenuItem.Text = "Properties";
            //
            //toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(223, 6);
            //
            //LabelTextBox
            //
            this.LabelTextBox.AutoSize = false;
            this.LabelTextBox.BorderStyle = BorderStyle.None;
            this.LabelTextBox.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.LabelTextBox.Name = "LabelTextBox";
            this.LabelTextBox.ReadOnly = true;
            this.LabelTextBox.Size = new Size(100, 16);
            this.LabelTextBox.Text = "Label";
            //
            // ShowFeaturesMenuItem
            //
            this.ShowFeaturesMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.Features_16x;
            this.ShowFeaturesMenuItem.Name = "ShowFeaturesMenuItem";
            this.ShowFeaturesMenuItem.Size = new Size(226, 24);
            this.ShowFeaturesMenuItem.Text = "Show Features";
            // 
            // LayerContextMenuControl
            // 
            this.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Items.AddRange(new ToolStripItem[] {
            this.LabelTextBox,
            this.toolStripSeparator3,
            this.AddLayerMenuItem,
            this.RemoveLayerMenuItem,
            this.ExportLayerMenuItem,
            this.toolStripSeparator1,
            this.CutLayerMenuItem,
            this.CopyLayerMenuItem,
            this.PasteFeatureMenuItem,
            this.UndeleteFeatureMenuItem,
            this.toolStripSeparator2,
            this.ShowFeaturesMenuItem,
            this.ZoomToExtentsMenuItem,
            this.PropertiesMenuItem});
            this.Size = new Size(227, 280);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Set by Show and read by OnOpening and every click handler; it is hidden from designer
        /// serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILayer Layer { get; set; }

        /// <summary>
        /// The controller for the applications ui.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IController Controller { get; internal set; } = null;

        /// <summary>
        /// Stores the controller and returns true in every case.
        /// </summary>
        public bool SetController(IController controller)  
        {
            Controller = controller;
            return true;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Layer is assigned before the null check, so a null layer clears Layer and the menu does
        /// not open.
        /// </summary>
        public void Show(ILayer layer, Control control, Point point)
        {
            Layer = layer;
            
            // if the item is null then leave
            if (layer == null) return;

            // For a layer named Roads the header reads "Layer: Roads".
            LabelTextBox.Text = $"Layer: {Layer.Name}";

            base.Show(control, point);
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Any cancellation set by base handlers is respected before this method changes any item.
        /// </summary>
        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            base.OnOpening(e);
            if (e.Cancel) return;

            // The header box is sized from the menu's width; at the designer width of 227 it
            // becomes 127.
            LabelTextBox.Width = Width - 100;

            // if the item is null then leave
            e.Cancel = (Layer == null);
            if (e.Cancel) return;

            // Adding layers or folders only makes sense when the layer can hold child layers.
            AddFolderMenuItem.Visible = Layer is ILayerContainer;
            AddFolderMenuItem.Enabled = Layer is ILayerContainer;
            AddLayerMenuItem.Visible = Layer is ILayerContainer;
            AddLayerMenuItem.Enabled = Layer is ILayerContainer;       
            toolStripSeparator1.Visible = Layer is ILayerContainer;       

            // Zooming is disabled when the layer has no extents to zoom to.
            ZoomToExtentsMenuItem.Enabled = !Layer.Extents.IsNullOrEmpty();
            PasteFeatureMenuItem.Visible = Layer is IFeatureContainer;
            // Paste stays visible for any feature container but is only usable while the clipboard
            // holds feature data.
            PasteFeatureMenuItem.Enabled = Clipboard.ContainsData(ClipboardDataTypes.Feature);

            // Cut, copy and remove appear only when the menu was opened from a LayersControl.
            CutLayerMenuItem.Visible = SourceControl is LayersControl;
            // A null IsReadOnly counts as writable, so only an explicit true disables cut and
            // remove.
            CutLayerMenuItem.Enabled = !(Layer.IsReadOnly ?? false);
            CopyLayerMenuItem.Visible = SourceControl is LayersControl;
            RemoveLayerMenuItem.Visible = SourceControl is LayersControl;
            RemoveLayerMenuItem.Enabled = !(Layer.IsReadOnly ?? false);

            ShowFeaturesMenuItem.Visible = Layer is IFeatureContainer;

            UndeleteFeatureMenuItem.Visible = (Layer is ISupportUndo);
            // Enabled is set only for undo-capable layers; for other layers the item is hidden, so
            // its old Enabled value does not matter.
            if (Layer is ISupportUndo supportUndo) 
                UndeleteFeatureMenuItem.Enabled = supportUndo.Deleted.Count() > 0;
        }

        /// <summary>
        /// Frees the designer component container when disposing, then lets the base menu release
        /// its items.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
