namespace TalsaTor.Features.Input
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Forms;
  using PrideLix.Utility;
  using TalsaTor.Controls;
  using TalsaTor.Core;
  using TalsaTor.Core.Rendering;
  using TalsaTor.Data.FeatureModel;
  using TalsaTor.Data.GeometryModel;
  using TalsaTor.Data.StyleModel;
  using TalsaTor.Geographic.Interfaces;
  using TalsaTor.Interfaces;
  using static TalsaTor.Core.Extensions;

  /// <summary>
  /// Handler for editing features.
  /// </summary>
  public class EditInputHandler : FeatureInputHandler
  {
    /// <summary>
    /// This is a backup in case the user clicks undo or esc, so that it'll revert back to its original state.
    /// </summary>
    private readonly IGeometry m_backupGeometry;

    /// <summary>
    /// Percentage offset applied when keys are pressed.
    /// </summary>
    private const float OffsetAmount = 0.01f;

    /// <summary>
    /// Initializes a new instance of the <see cref="EditInputHandler" /> class.
    /// </summary>
    /// <param name="view">Map view for this input handler.</param>
    /// <param name="layer">Current Feature layer on show.</param>
    public EditInputHandler(IMapView view, FeaturesLayer layer)
      : base(view, layer)
    {
      this.Cursor = Cursors.Arrow;
      // -1 means no vertex is being dragged.
      Index = -1;

      // The hook draws vertex and insertion handles after each layer render, and Terminate removes
      // it.
      MapView.Renderer.LayerFinish += this.Renderer_LayerFinish;

      // We need to clone this since it is a live object we need to preserve
      m_backupGeometry = Feature.Geometry.Clone() as IGeometry;
    }

    /// <summary>
    /// Checks if the point is over a point in the collection.
    /// </summary>
    /// <param name="coordinates">List of point objects.</param>
    /// <param name="point">Point object to check.</param>
    /// <returns>Returns index of the location and -1 if nothing.</returns>
    protected int GetPointIndexOver(IEnumerable<IPointD> coordinates, IPointD point)
    {
      // The index counts in enumeration order, and the first vertex inside the threshold wins when
      // several overlap.
      var i = 0;
      foreach (var test in coordinates)
      {
        if (IsOverPoint(point, test))
        {
          return i;
        }

        i++;
      }

      return -1;
    }

    /// <summary>
    /// Method that gets called after the layer is rendered.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Event object.</param>
    private void Renderer_LayerFinish(object sender, IRenderContext e)
    {
      // Handles are drawn only on the active map and only when the selected feature has points.
      if (MapView.Controller.Maps.Active == Layer.Map && Feature != null && Feature.Points.Count != 0)
      {
        var coordinates = new List<IPointD>();
        coordinates.AddRange(Feature.Points);
        coordinates.AddRange(FeatureHelper.GetHandles(Feature));

        if (coordinates.Count != 0)
        {
          e.Renderer.DrawPoints(e.Surface, GeometryHelper.WorldToScreen(e.Viewport, coordinates), Controller.StyleManager.FindStyle<Style>("State.Handle"));
        }
      }
    }

    /// <summary>
    /// Gets the simple feature.
    /// </summary>
    protected IFeature Feature => Layer.GetSelected().FirstOrDefault();

    /// <summary>
    /// Gets or sets the index into feature.
    /// </summary>
    protected int Index { get; set; }

    /// <summary>
    /// Method that gets called when the mouse enters a map view.
    /// </summary>
    /// <param name="sender">Mouse sender.</param>
    /// <param name="e">Mouse argument object.</param>
    public override void OnMouseEnter(IMapView sender, EventArgs e)
    {
      MapView.Cursor = this.Cursor;
    }

    /// <summary>
    /// Method that gets called when the mouse is down.
    /// </summary>
    /// <param name="sender">Mouse sender.</param>
    /// <param name="e">Mouse event argument object.</param>
    public override void OnMouseDown(IMapView sender, PointerEventArgs e)
    {
      base.OnMouseDown(sender, e);
      var handles = FeatureHelper.GetHandles(Feature);

      // Removing a vertex
      if (e.Button == MouseButtons.Right && Feature != null)
      {
        // A right click on a vertex removes it and returns; a right click anywhere else goes on
        // and falls out at the left-button check.
        var removeIndex = GetPointIndexOver(Feature.Points, e.ProjectedPosition);
        if (removeIndex >= 0)
        {
          Controller.Execute(new RemoveAt(Layer, Feature, removeIndex));
          return;
        }
      }

      if (e.Button != MouseButtons.Left)
      {
        return;
      }

      if (Feature == null)
      {
        Exit();
        return;
      }

      // MouseDown past extents - we are done - don't select the next feature
      if (!Feature.Hit((IPointD)e.ProjectedPosition, GetWorldThreshold(sender, threshold: 1)))
      {
        if (!Feature.Points.Any(x => IsOverPoint(e.ProjectedPosition, x)) && !handles.Any(x => IsOverPoint(e.ProjectedPosition, x)))
        {
          OnFinishEdit();
          return;
        }
      }

      // Pressing on a vertex arms it for dragging; pressing on a handle is left for mouse move to
      // turn into a new vertex.
      var index = GetPointIndexOver(Feature.Points, e.ProjectedPosition);
      if (index >= 0)
      {
        sender.Cursor = CustomCursors.MoveTool;
        Index = index;
      }
    }

    /// <summary>
    /// Method that gets called when you move the mouse over the map.
    /// </summary>
    /// <param name="sender">Mouse sender.</param>
    /// <param name="e">Mouse event object.</param>
    public override void OnMouseMove(IMapView sender, PointerEventArgs e)
    {
      if (Feature == null)
      {
        return;
      }

      var handles = FeatureHelper.GetHandles(Feature);

      if (this.IsMouseDown)
      {
        if (Index != -1)
        {
          sender.Cursor = CustomCursors.MoveTool;
          Controller.Execute(new MovePoint(Layer, Feature, e.ProjectedPosition, Index));
        }
        else
        {
          // Dragging from handle i inserts a vertex at i + 1 and then moves that new vertex, so
          // handle 2 adds vertex 3.
          var index = this.GetPointIndexOver(handles, e.ProjectedPosition);
          if (index >= 0)
          {
            Controller.Execute(new InsertPoint(Layer, Feature, e.ProjectedPosition, index + 1));
            Index = index + 1;
          }
        }
      }
      else
      {
        if (!Feature.Points.Any(x => this.IsOverPoint(e.ProjectedPosition, x)) && !handles.Any(x => IsOverPoint(e.ProjectedPosition, x)))
        {
          sender.Cursor = this.Cursor;
        }
        else
        {
          sender.Cursor = Cursors.Hand;
        }
      }
    }

    /// <summary>
    /// Method that gets called when the mouse is up.
    /// </summary>
    /// <param name="sender">Mouse event sender.</param>
    /// <param name="e">Event argument object.</param>
    public override void OnMouseUp(IMapView sender, PointerEventArgs e)
    {
      base.OnMouseUp(sender, e);
      // Releasing the button ends any drag or insert, so the next press must pick a vertex again.
      this.Index = -1;
      sender.Cursor = this.Cursor;
    }

    /// <summary>
    /// Method that gets called when the mouse is clicked.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Event argument object.</param>
    public override void OnMouseClick(IMapView sender, PointerEventArgs e)
    {
    }

    /// <summary>
    /// Method that gets called when the context menu is opening.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Cancel event argument.</param>
    public override void OnMenuOpening(object sender, CancelEventArgs e)
    {
      Trace.TraceVerbose("SimpleFeatureEditInputHandler.OnMenuOpening");

      // Cancelling before the base call suppresses the context menu while editing.
      e.Cancel = true;
      base.OnMenuOpening(sender, e);
    }

    /// <summary>
    /// Method that gets called when the key is pressed.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Key event argument.</param>
    public override void OnKeyDown(IMapView sender, KeyEventArgs e)
    {
      Trace.TraceVerbose("SimpleFeatureEditInputHandler.OnKeyDown");

      if (e.KeyCode == Keys.Escape)
      {
        OnCancelEdit();
      }
      else
      {
        if (e.Shift && Feature != null)
        {
          // Ctrl with Shift gives a finer nudge: 0.01 normally, 0.001 with Ctrl.
          var changed = Control ? OffsetAmount / 10 : OffsetAmount;
          var update = e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left;

          if (update)
          {
            // Refreshing both before and after the offset redraws the old and the new areas.
            sender.Refresh(Feature);
          }

          switch (e.KeyCode)
          {
            case Keys.Up: Feature.Offset(0, changed); break;
            case Keys.Down: Feature.Offset(0, -changed); break;
            case Keys.Right: Feature.Offset(changed, 0); break;
            case Keys.Left: Feature.Offset(-changed, 0); break;
          }

          if (update)
          {
            sender.Refresh(Feature);
            // Arrow nudges return here, so the base handler never sees them.
            return;
          }
        }

        // Other keys reach the base handler, so cut, copy, paste, undo and delete still work while
        // editing.
        base.OnKeyDown(sender, e);
      }
    }

    /// <summary>
    /// This terminates the input handler, cleans up events and removes map being locked.
    /// </summary>
    public override void Terminate()
    {
      base.Terminate();

      this.MapView.Renderer.LayerFinish -= Renderer_LayerFinish;
    }

    /// <summary>
    /// Triggers when edit is cancelled.
    /// </summary>
    protected virtual void OnCancelEdit()
    {
      if (Feature != null)
      {
        // Putting the backup back restores the shape from before the edit began.
        Feature.Geometry = m_backupGeometry;

        // The refresh happens before Exit clears the selection, while the feature can still be
        // found.
        MapView.Refresh(Feature, -1);
      }

      Exit();
    }

    /// <summary>
    /// Triggers when edit is completed.
    /// </summary>
    protected virtual void OnFinishEdit()
    {
      MapView.Refresh(Feature, -1);
      // The change command runs before Exit so the feature is still selected when it is committed.
      Controller.Execute(new ChangeFeature(Layer, Feature));

      Exit();
    }
  }
}
