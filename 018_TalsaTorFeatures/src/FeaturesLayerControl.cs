/*
 * Shows a features layer's properties panel (name, description, extents, history, fields) through
 * a binding source, and turns layer and feature context-menu clicks into commands run by the
 * controller. The layer arrives from the active-layer event, from a Layer assignment, or on load
 * from the controller's active features layer; each path goes through the Layer override, which
 * passes it to the FeaturesLayer setter that rebinds the controls. The selected feature is kept
 * from the selection-changed event and used by cut, copy, delete and show-on-map, while edit
 * features use the layer's first selected feature.
 */
using PrideLix.EventBroker;
using TalsaTor.Controls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Interfaces;

using TalsaTor.Core;
using System.Diagnostics;

namespace TalsaTor.Features
{
  public partial class FeaturesLayerControl : LayerPropertiesControlBase
  {
    /// <summary>
    /// Layer currently given to the binding source; the FeaturesLayer setter compares against it so
    /// the same layer is not rebound.
    /// </summary>
    FeaturesLayer m_layer;
    IFeature m_selectedFeature = null;

    public FeaturesLayerControl(IController controller)
    {
      InitializeComponent();
      // No controller exists in the designer, so the constructor stops before asserting one.
      if (this.DesignMode) return;

      Trace.Assert(controller != null);
      this.SetController(controller);
    }
    [EventSubscription("event:Map/Layer/Active", Delivery = PrideLix.EventBroker.HandlerStrategy.MainThreadAsync)]
    public void ActiveLayerChanged(object sender, LayerEventArgs e)
    {
      // Goes through the Layer override, so the panel rebinds to the new layer.
      this.Layer = e.Layer;
    }
    [EventSubscription("event:Map/Layer/Feature/SelectionChanged", Delivery = PrideLix.EventBroker.HandlerStrategy.MainThread)]
    public void SelectedFeatureChanged(object sender, FeatureLayerEventArgs e)
    {
      this.SelectedFeature = e.Feature;
    }
    public override ILayer Layer
    {
      get
      {
        return base.Layer;
      }
      set
      {
        // Base is set first; a layer that is not a FeaturesLayer then reaches the setter as null,
        // which clears m_layer but leaves the bound controls and menu text as they were.
        base.Layer = value;
        FeaturesLayer = value as FeaturesLayer;
      }
    }
    internal FeaturesLayer FeaturesLayer
    {
      get
      {
        // Reads the base layer, not m_layer.
        return Layer as FeaturesLayer;
      }
      set
      {
        // Repeated assignment of the same layer returns here without touching the menu or binding.
        if (value == m_layer) return;
        m_layer = value;
        if (m_layer == null) return;

        // For a layer named Roads the menu header reads "Layer Name: Roads".
        myLayerNameMenuItem.Text = (m_layer == null) ? "null" : string.Format("Layer Name: {0}", m_layer.Name);

        try
        {
          // Binding failures are swallowed, so the controls keep their previous values.
          this.featuresLayerBindingSource.DataSource = this.m_layer;
        }
        catch { } // catch binding errors;
      }
    }
    public override IComponent LayerContextMenu
    {
      get
      {
        return myLayerContextMenuStrip;
      }
    }
    public IFeature SelectedFeature
    {
      get
      {
        return m_selectedFeature;
      }
      set
      {
        if (value == m_selectedFeature)
          return;
        m_selectedFeature = value;
      }
    }
    void PropertiesMenuItem_Click(object sender, EventArgs e)
    {
      Controller.Execute(new ShowLayerProperties(this.Layer));
    }
    private void LayerContextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      // Only the first selected feature matters; with none selected, cut, copy, delete and edit
      // are disabled.
      IFeature feature = this.FeaturesLayer.GetSelected().FirstOrDefault();
      myCutMenuItem.Enabled = (feature != null);
      myCopyMenuItem.Enabled = (feature != null);
      myDeleteMenuItem.Enabled = (feature != null);
      myEditFeatureMenuItem.Enabled = (feature != null);

      myPasteMenuItem.Enabled = Clipboard.ContainsData(ClipboardDataTypes.Feature);
    }

    private void FeatureContextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      IFeature feature = this.FeaturesLayer.GetSelected().FirstOrDefault();
      cutToolStripMenuItem.Enabled = (feature != null);
      copyToolStripMenuItem.Enabled = (feature != null);
      deleteToolStripMenuItem.Enabled = (feature != null);
      editToolStripMenuItem.Enabled = (feature != null);
      showOnMapToolStripMenuItem.Enabled = (feature != null);
      pasteToolStripMenuItem.Enabled = Clipboard.ContainsData(ClipboardDataTypes.Feature);
    }

    #region Menu Handlers

    private void ShowOnMap_Click(object sender, EventArgs e)
    {
      // Acts on the feature from the selection-changed event, while the Opening handlers check the
      // layer's own selection.
      this.Controller.Execute(new ZoomToFeature(this.SelectedFeature));
    }

    private void EditFeature_Click(object sender, EventArgs e)
    {
      this.Controller.Execute(new EditFeatureProperties(this.FeaturesLayer.GetSelected().FirstOrDefault(), ""));
    }

    private void CutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Controller.Execute(new CutFeature(this.SelectedFeature, null));
    }
    private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Controller.Execute(new CopyFeature(this.SelectedFeature));
    }
    private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Controller.Execute(new PasteFeature(this.FeaturesLayer));
    }
    private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Controller.Execute(new DeleteFeature(this.SelectedFeature, null));
    }

    #endregion

    #region Event Handlers

    private void FeaturesTabControl_FeatureActivated(object sender, EventArgs e)
    {
      this.Controller.Execute(new EditFeatureProperties(this.FeaturesLayer.GetSelected().FirstOrDefault(), string.Empty));
    }

    private void FeaturesTreeViewControl_SelectionChanged(object sender, EventArgs e)
    {
      // Passes the stored selected feature together with the current layer.
      this.Controller.Execute(new SelectFeature(this.FeaturesLayer, this.m_selectedFeature));
    }

    /// <summary>
    /// Falls back to the active features layer only when no layer was given; assigning Layer runs
    /// this class's Layer override, so the binding source and menu text are refreshed.
    /// </summary>
    void FeaturesLayerControl_Load(object sender, EventArgs e)
    {
      // get the active featurelayer when none was given;
      if (this.Layer == null)
        this.Layer = this.Controller.GetActiveLayer<FeaturesLayer>();
    }
    #endregion
  }
}
