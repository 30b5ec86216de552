namespace TalsaTor.Features.Input
{
  using System;
  using System.Linq;
  using System.Windows.Forms;
  using PrideLix.EventBroker;
  using TalsaTor.Core;
  using TalsaTor.Interfaces;

  /// <summary>
  /// Draw input handler.
  /// </summary>
  public class DrawInputHandler : FeatureInputHandler
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DrawInputHandler" /> class.
    /// </summary>
    /// <param name="view">Map view with input mode.</param>
    /// <param name="layer">Layer that we are drawing.</param>
    public DrawInputHandler(IMapView view, FeaturesLayer layer)
      : base(view, layer)
    {
      // Registering with the controller before any raise lets the event broker wire up the
      // DrawBegin, DrawEnd and DrawCancel publications.
      view.Controller.Register(this);
      // Drawing always starts with no feature selected on the layer.
      Controller.Execute(new ClearSelected(Layer));
    }

    /// <summary>
    /// DrawBegin event is raised when the user has signaled intent to draw.
    /// </summary>
    [EventPublication("event:Window/MapWindow/DrawBegin")]
    public event EventHandler<FeatureEventArgs> DrawBegin;

    /// <summary>
    /// DrawEnd event is raised when the user has signaled that they are done drawing.
    /// </summary>
    [EventPublication("event:Window/MapWindow/DrawEnd")]
    public event EventHandler<FeatureEventArgs> DrawEnd;

    /// <summary>
    /// Draw Cancel event is raised when the the drawing is cancelled.
    /// </summary>
    [EventPublication("event:Window/MapWindow/DrawCancel")]
    public event EventHandler<FeatureEventArgs> DrawCancel;

    /// <summary>
    /// Raises the DrawBegin event.
    /// </summary>
    /// <param name="feature">Feature for the event.</param>
    protected void RaiseDrawBegin(IFeature feature)
    {
      var args = new FeatureEventArgs(feature);

      DrawBegin?.Invoke(this, args);
    }

    /// <summary>
    /// Method that gets called when the key is pushed down.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Event object.</param>
    public override void OnKeyDown(IMapView sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        OnCancelDraw();
      }
    }

    /// <summary>
    /// Method that gets called on mouse double click.
    /// </summary>
    /// <param name="sender">Mouse sender.</param>
    /// <param name="e">Mouse event object.</param>
    public override void OnMouseDoubleClick(IMapView sender, PointerEventArgs e)
    {
      // A double click always finishes drawing, whatever is under the pointer.
      OnFinishDraw();
    }

    /// <summary>
    /// Method that gets called when the drawing is cancelled.
    /// </summary>
    protected virtual void OnCancelDraw()
    {
      Exit();
      // The event fires after Exit has cleared the selection, so the feature passed is normally
      // null.
      DrawCancel?.Invoke(this, new FeatureEventArgs(Layer.GetSelected().FirstOrDefault()));
    }

    /// <summary>
    /// Method that gets called when the drawing is done.
    /// </summary>
    protected virtual void OnFinishDraw()
    {
      // Exit clears the selection first, so DrawEnd usually carries a null feature unless a
      // subclass reselects it.
      Exit();
      DrawEnd?.Invoke(this, new FeatureEventArgs(Layer?.GetSelected().FirstOrDefault()));
    }
  }
}
