/*
 * Builds the right-click menu for one features layer. Each time it opens, it enables or disables
 * the feature commands from the layer's selection, its deleted list, the clipboard and the Feature
 * property, then rebuilds a Tools submenu from the controller's plugins. Every menu click wraps
 * the layer or a feature in a command object and passes it to Controller.Execute. Controller is
 * reached through Layer, so Layer must be set before any handler or OnOpening runs. Feature is
 * read here but never assigned in this class: Cut, Copy, Delete, Zoom and the tools act on it,
 * while the two properties items act on the first selected feature.
 */
using TalsaTor.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces.UI;

/////////////////////////////////////////////////////////////////////////////////////////////////////////////
namespace TalsaTor.Features.Controls
{
  /// <summary>
  /// CLASS:	LayerContextMenuControl
  /// </summary>
  /// <seealso cref="System.Windows.Forms.ContextMenuStrip" />
  public class LayerContextMenuControl : ContextMenuStrip
  {
    #region Fields & Properties

    private ToolStripMenuItem cutMenuItem;
    private ToolStripMenuItem copyMenuItem;
    private ToolStripMenuItem pasteMenuItem;
    private ToolStripMenuItem deleteMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem propertiesMenuItem;
    private ToolStripMenuItem toolsMenuItem;
    private ToolStripMenuItem showFeatureMenuItem;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem layerMenuItem;
    private ToolStripMenuItem layerPropertiesMenuItem;
    private ToolStripMenuItem allPropertiesMenuItem;
    private ToolStripMenuItem editFeatureMenuItem;
    private ToolStripMenuItem undeleteMenuItem;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Resolved through Layer on every access, so the menu always uses the controller of the layer
    /// it was built for.
    /// </summary>
    private IController Controller { get => Layer.Controller; }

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
      cutMenuItem = new ToolStripMenuItem();
      copyMenuItem = new ToolStripMenuItem();
      pasteMenuItem = new ToolStripMenuItem();
      deleteMenuItem = new ToolStripMenuItem();
      toolStripSeparator1 = new ToolStripSeparator();
      propertiesMenuItem = new ToolStripMenuItem();
      toolsMenuItem = new ToolStripMenuItem();
      showFeatureMenuItem = new ToolStripMenuItem();
      toolStripSeparator2 = new ToolStripSeparator();
      layerMenuItem = new ToolStripMenuItem();
      layerPropertiesMenuItem = new ToolStripMenuItem();
      allPropertiesMenuItem = new ToolStripMenuItem();
      editFeatureMenuItem = new ToolStripMenuItem();
      undeleteMenuItem = new ToolStripMenuItem();
      SuspendLayout();
      // 
      // cutMenuItem
      // 
      cutMenuItem.Image = Features.Properties.Resources.CutHS;
      cutMenuItem.Name = "cutMenuItem";
      cutMenuItem.Size = new Size(189, 24);
      cutMenuItem.Text = "Cut";
      cutMenuItem.ToolTipText = "Cut a feature to the clipboard";
      // 
      // copyMenuItem
      // 
      copyMenuItem.Image = Features.Properties.Resources.CopyHS;
      copyMenuItem.Name = "copyMenuItem";
      copyMenuItem.Size = new Size(189, 24);
      copyMenuItem.Text = "Copy";
      copyMenuItem.ToolTipText = "Copy a feature to the clipboard";
      // 
      // pasteMenuItem
      // 
      pasteMenuItem.Image = Features.Properties.Resources.PasteHS;
      pasteMenuItem.Name = "pasteMenuItem";
      pasteMenuItem.Size = new Size(189, 24);
      pasteMenuItem.Text = "Paste";
      pasteMenuItem.ToolTipText = "Paste a feature from the clipboard";
      // 
      // deleteMenuItem
      // 
      deleteMenuItem.Image = Features.Properties.Resources.DeleteHS;
      deleteMenuItem.Name = "deleteMenuItem";
      deleteMenuItem.Size = new Size(189, 24);
      deleteMenuItem.Text = "Delete";
      deleteMenuItem.ToolTipText = "Delete a feature";
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new Size(186, 6);
      // 
      // propertiesMenuItem
      // 
      propertiesMenuItem.Image = Features.Properties.Resources.shape_square_edit1;
      propertiesMenuItem.Name = "propertiesMenuItem";
      propertiesMenuItem.Size = new Size(189, 24);
      propertiesMenuItem.Text = "Properties";
      propertiesMenuItem.ToolTipText = "Feature Properties";
      // 
      // toolsMenuItem
      // 
      toolsMenuItem.Image = Features.Properties.Resources.pencil;
      toolsMenuItem.Name = "toolsMenuItem";
      toolsMenuItem.Size = new Size(189, 24);
      toolsMenuItem.Text = "Tools";
      toolsMenuItem.ToolTipText = "Feature Tools";
      // 
      // showFeatureMenuItem
      // 
      showFeatureMenuItem.Image = Features.Properties.Resources.marker__arrow;
      showFeatureMenuItem.Name = "showFeatureMenuItem";
      showFeatureMenuItem.Size = new Size(189, 24);
      showFeatureMenuItem.Text = "Zoom to Feature";
      showFeatureMenuItem.ToolTipText = "Show the item";
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new Size(186, 6);
      // 
      // layerMenuItem
      // 
      layerMenuItem.DropDownItems.AddRange(new ToolStripItem[] { layerPropertiesMenuItem });
      layerMenuItem.Image = Features.Properties.Resources.layer;
      layerMenuItem.Name = "layerMenuItem";
      layerMenuItem.Size = new Size(189, 24);
      layerMenuItem.Text = "Layer: ";
      layerMenuItem.ToolTipText = "Layer information";
      // 
      // layerPropertiesMenuItem
      // 
      layerPropertiesMenuItem.Image = Features.Properties.Resources.layer__pencil;
      layerPropertiesMenuItem.Name = "layerPropertiesMenuItem";
      layerPropertiesMenuItem.Size = new Size(184, 24);
      layerPropertiesMenuItem.Text = "Layer Properties";
      layerPropertiesMenuItem.ToolTipText = "Show properties of current layer";
      // 
      // allPropertiesMenuItem
      // 
      allPropertiesMenuItem.Image = Features.Properties.Resources.PropertiesHS;
      allPropertiesMenuItem.Name = "allPropertiesMenuItem";
      allPropertiesMenuItem.Size = new Size(189, 24);
      allPropertiesMenuItem.Text = "All Properties";
      allPropertiesMenuItem.ToolTipText = "All Feature Properties";
      allPropertiesMenuItem.Visible = false;
      // 
      // editFeatureMenuItem
      // 
      editFeatureMenuItem.Image = Features.Properties.Resources.shape_handles1;
      editFeatureMenuItem.Name = "editFeatureMenuItem";
      editFeatureMenuItem.Size = new Size(189, 24);
      editFeatureMenuItem.Text = "Edit Feature";
      // 
      // undeleteMenuItem
      // 
      undeleteMenuItem.Image = Features.Properties.Resources.Edit_UndoHS;
      undeleteMenuItem.Name = "undeleteMenuItem";
      undeleteMenuItem.Size = new Size(189, 24);
      undeleteMenuItem.Text = "Undelete";
      // 
      // LayerContextMenuControl
      // 
      Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      Items.AddRange(new ToolStripItem[] { layerMenuItem, toolStripSeparator2, cutMenuItem, copyMenuItem, pasteMenuItem, deleteMenuItem, undeleteMenuItem, toolStripSeparator1, editFeatureMenuItem, allPropertiesMenuItem, propertiesMenuItem, toolsMenuItem, showFeatureMenuItem });
      Size = new Size(190, 280);
      ResumeLayout(false);
    }

    #endregion

    #endregion

    #region Internal
    internal IFeature Feature { get; set; }
    internal FeaturesLayer Layer { get; set; }
    #endregion

    #region Public

    public LayerContextMenuControl(FeaturesLayer layer)
    {
      // Must run before the Click subscriptions below, because it is what creates the menu item
      // objects they attach to.
      InitializeComponent();

      Layer = layer ?? throw new ArgumentNullException(nameof(layer));

      // menu events
      cutMenuItem.Click += CutMenuItem_Click;
      copyMenuItem.Click += CopyMenuItem_Click;
      pasteMenuItem.Click += PasteMenuItem_Click;
      deleteMenuItem.Click += DeleteMenuItem_Click;
      undeleteMenuItem.Click += UndeleteMenuItem_Click;
      showFeatureMenuItem.Click += ShowItemMenuItem_Click;
      propertiesMenuItem.Click += PropertiesMenuItem_Click;
      layerPropertiesMenuItem.Click += LayerPropertiesMenuItem_Click;
      allPropertiesMenuItem.Click += AllPropertiesMenuItem_Click;
      editFeatureMenuItem.Click += EditFeatureMenuItem_Click;
    }

    /// <summary>
    /// Runs this menu's opening logic from an outside CancelEventArgs, so the caller's cancel flag
    /// is both read and set by it.
    /// </summary>
    public void MenuOpening(object sender, CancelEventArgs e) => OnOpening(e);

    #endregion

    #region Overrides

    /// <summary>
    /// Cancellation is checked twice: first after the base raises Opening, then after the active
    /// view's input handler has had its turn. Items are updated only if neither cancelled.
    /// </summary>
    protected override void OnOpening(CancelEventArgs e)
    {
      base.OnOpening(e);

      if (e.Cancel)
        return;

      var view = Controller.GetActiveMapView();

      // let view menu handlers do something if necessary
      if (view is IHaveInput viewInput)
        viewInput.InputHandler.OnMenuOpening(this, e);

      if (e.Cancel)
        return;

      try
      {
        layerMenuItem.Text = "Layer: " + Layer.Name;

        // Only the first selected feature counts. With nothing selected, Cut, Copy, Delete, Edit
        // Feature and All Properties are all disabled.
        var featureSelected = Layer.GetSelected().FirstOrDefault();

        cutMenuItem.Enabled = featureSelected != null;
        copyMenuItem.Enabled = featureSelected != null;
        deleteMenuItem.Enabled = featureSelected != null;
        editFeatureMenuItem.Enabled = featureSelected != null;
        allPropertiesMenuItem.Enabled = featureSelected != null;

        // Undelete is enabled as soon as the layer's Deleted sequence holds at least one entry.
        undeleteMenuItem.Enabled = Layer.Deleted.Count() != 0;

        // Paste depends only on the clipboard holding feature data, not on any selection.
        pasteMenuItem.Enabled = Clipboard.ContainsData(ClipboardDataTypes.Feature);
        // Zoom depends on the Feature property rather than on the selection.
        showFeatureMenuItem.Enabled = Feature != null;

        /// handle properties menu
        Layer.GetSelected().FirstOrDefault().HandlePropertiesMenu(Controller,
          propertiesMenuItem);

        /// handle tools menu
        HandleToolsMenu();

      }
      catch (Exception ex)
      {
        // A failure is logged and the menu still opens, keeping whatever enabled states were set
        // before the exception.
        Trace.TraceError("LayerContextMenuControl.OnOpening: Error:\r\n{0}", ex);
      }
    }

    protected override void OnClosing(ToolStripDropDownClosingEventArgs e)
    {
      base.OnClosing(e);
    }

    /// <summary>
    /// Rebuilds the Tools submenu on every opening. It adds one item per IFeatureToolEdit plugin
    /// that reports support for the first selected feature, ordered by Index, and shows the submenu
    /// only when at least one tool qualifies.
    /// </summary>
    void HandleToolsMenu()
    {
      var selected = Layer.GetSelected().FirstOrDefault();
      toolsMenuItem.Visible = selected != null;
      toolsMenuItem.DropDownItems.Clear();

      var featureTools = Controller.Plugins
                        .OfType<IFeatureToolEdit>()
                        .Where(x => x.IsSupported(selected))
                        .OrderBy(x => x.Index);

      if (featureTools.Count() == 0)
      {
        toolsMenuItem.Visible = false;
      }
      else
      {
        toolsMenuItem.Visible = true;
        foreach (var ft in featureTools)
        {
          var item = new ToolStripMenuItem
          {
            Name = ft.Name,
            Text = ft.Name,
            Image = ft.Icon.ToBitmap(),
            Tag = ft,
          };
          // The click reads the tool back from Tag and passes it Feature, not the selected
          // feature, together with this menu's Controller and Layer.
          item.Click += (object s, EventArgs e) =>
          {
            (item.Tag as IFeatureToolEdit)?.Execute(Controller, Layer, Feature);
          };
          toolsMenuItem.DropDownItems.Add(item);
        }
      }
    }

    #endregion

    #region Handlers

    /// <summary>
    /// Both properties handlers look up the first selected feature at click time, not at opening
    /// time.
    /// </summary>
    private void PropertiesMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new BasicFeatureProperties(Layer.GetSelected().FirstOrDefault()));
    private void AllPropertiesMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new EditFeatureProperties(Layer.GetSelected().FirstOrDefault(), ""));

    private void EditFeatureMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new EditFeature(Layer));

    private void ShowItemMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new ZoomToFeature(Feature));

    /// <summary>
    /// Cut, Copy, Delete and Zoom all use the Feature property. Paste, Undelete, Edit Feature and
    /// Layer Properties act on the layer.
    /// </summary>
    private void CutMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new CutFeature(Feature));

    private void CopyMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new CopyFeature(Feature));

    private void PasteMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new PasteFeature(Layer));

    private void DeleteMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new DeleteFeature(Feature));

    private void UndeleteMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new UndeleteFeature(Layer));

    private void LayerPropertiesMenuItem_Click(object sender, EventArgs e) =>
      Controller.Execute(new ShowLayerProperties(Layer));

    #endregion
  }
}
