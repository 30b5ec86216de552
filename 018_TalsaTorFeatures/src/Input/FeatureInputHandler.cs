namespace TalsaTor.Features.Input
{
  using PrideLix.Utility;
  using System;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Geographic;
  using TalsaTor.Common;
  using TalsaTor.Controls;
  using TalsaTor.Controls.Input;
  using TalsaTor.Core;
  using TalsaTor.Core.Rendering;
  using TalsaTor.Data;
  using TalsaTor.Data.FeatureModel;
  using TalsaTor.Data.GeometryModel;
  using TalsaTor.Geographic.Interfaces;
  using TalsaTor.Interfaces;

  /// <summary>
  /// Handler for mouse interaction on the map.
  /// </summary>
  public class FeatureInputHandler : DefaultInputHandler
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FeatureInputHandler" /> class.
    /// </summary>
    /// <param name="view">View that is using this handler.</param>
    /// <param name="layer">Layer that user interactions are with.</param>
    public FeatureInputHandler(IMapView view, FeaturesLayer layer)
      : base(view)
    {
      // Every handler needs a layer; passing null throws right away, before any input is handled.
      this.Layer = layer ?? throw new ArgumentNullException(nameof(layer));
      this.Cursor = Cursors.Default;
      this.IsMouseDown = false;
    }

    /// <summary>
    /// Gets or sets the focus rectangle used for displaying the selected feature.
    /// </summary>
    protected RectangleF FocusRect { get; set; }

    /// <summary>
    /// Gets or sets the feature layer.
    /// </summary>
    protected FeaturesLayer Layer { get; set; }

    /// <summary>
    /// Gets the threshold amount to use in screen coordinates (pixels).
    /// </summary>
    public float ScreenThreshold => OS.IsTablet ? (float)(Configuration.Current.Settings.SelectThreshold * 3d) : (float)Configuration.Current.Settings.SelectThreshold;

    /// <summary>
    /// Called when mouse moves over the map.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e"> Mouse event arguments.</param>
    public override void OnMouseMove(IMapView sender, PointerEventArgs e)
    {
      base.OnMouseMove(sender, e);

      // A hidden layer leaves the cursor unchanged.
      if (Layer.Visible)
      {
        sender.Cursor = IsOver ? Cursors.Hand : this.Cursor;
      }
    }

    /// <summary>
    /// Called when mouse is clicked on the map.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Mouse event arguments.</param>
    public override void OnMouseClick(IMapView sender, PointerEventArgs e)
    {
      base.OnMouseClick(sender, e);
      if (Layer == null || Layer.Visible == false)
      {
        return;
      }

      // Selection runs before the context menu so that the menu acts on the feature under the
      // pointer.
      SelectOne(sender);
      // Only a single right click opens the menu, and only when the layer has one.
      if (e.Button == MouseButtons.Right && e.Clicks == 1 && Layer.ContextMenu != null)
      {
        Layer.ContextMenu.Show(sender as Control, e.ScreenPosition.Round());
      }
    }

    /// <summary>
    /// Called when mouse is double clicked on the map.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Mouse event arguments.</param>
    public override void OnMouseDoubleClick(IMapView sender, PointerEventArgs e)
    {
      // A double click on a visible layer with a selection starts editing; otherwise the default
      // map behaviour runs.
      if (Layer.Visible && Layer.GetSelected().FirstOrDefault() != null)
      {
        Controller.Execute(new EditFeature(Layer));
      }
      else
      {
        base.OnMouseDoubleClick(sender, e);
      }
    }

    /// <summary>
    /// Called when key is pushed down.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Event argument that contains key event information.</param>
    public override void OnKeyDown(IMapView sender, KeyEventArgs e)
    {
      base.OnKeyDown(sender, e);

      if (Layer == null || Layer.Visible == false)
      {
        return;
      }

      // With Ctrl held, only X, C, V and Z are handled; every other combination falls through
      // unhandled.
      if (e.Control)
      {
        switch (e.KeyCode)
        {
          case Keys.X:
            // Cut, copy and delete act on the first selected feature only, which may be null when
            // nothing is selected.
            this.Controller.Execute(new CutFeature(Layer.GetSelected().FirstOrDefault()));
            return;
          case Keys.C:
            this.Controller.Execute(new CopyFeature(Layer.GetSelected().FirstOrDefault()));
            return;
          case Keys.V:
            this.Controller.Execute(new PasteFeature(Layer));
            return;
          case Keys.Z:
            this.Controller.Execute(new UndeleteFeature(Layer));
            return;
        }
      }
      else
      {
        switch (e.KeyCode)
        {
          case Keys.Delete:
            this.Controller.Execute(new DeleteFeature(Layer.GetSelected().FirstOrDefault()));
            return;
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is hovering over a feature.
    /// </summary>
    protected bool IsOver => Controller.Execute(new HitTest(MapView, ProjectedPosition, Layer)) != null;

    /// <summary>
    /// Check to see if position is over a point with tolerance.
    /// </summary>
    /// <param name="position">Point to test.</param>
    /// <param name="point">Point that represents a geometry.</param>
    /// <returns>Returns true if hovering over a point with the given threshold.</returns>
    protected bool IsOverPoint(IPointD position, IPointD point)
    {
      // The hit box is built from a one-pixel threshold converted to world units around the
      // position.
      var extent = new Extents(position, TalsaTor.Core.Extensions.GetWorldThreshold(this.MapView, threshold: 1), string.Empty);
      return extent.Contains(point);
    }

    /// <summary>
    /// Performs a hit test and select one feature from the layer.
    /// </summary>
    /// <param name="sender">IMapView for the layer we are using.</param>
    /// <returns>Returns a feature object.</returns>
    internal IFeature SelectOne(IMapView sender)
    {
      var test = Controller.Execute(new HitTest(sender, this.ProjectedPosition, Layer)) as Feature;
      if (test == null)
      {
        // The clear only runs when the selection is already empty, so clicking empty space does
        // not drop an existing selection.
        if (Layer.GetSelected().Count() == 0)
        {
          Controller.Execute(new ClearSelected(Layer));
        }
      }
      else if (!test.IsSelected)
      {
        Controller.Execute(new SelectFeature(Layer, test));
      }

      return test;
    }

    /// <summary>
    /// Called when we are exiting.
    /// </summary>
    protected void Exit()
    {
      // The selection is cleared before the handler is popped, so the next handler starts with
      // nothing selected.
      this.Controller.Execute(new ClearSelected(Layer));
      this.Cursor = Cursors.Default;
      MapView.Status = string.Empty;
      MapView.PopInputHandler();
    }
  }
}
