/*
 * Adds a point feature at coordinates the user types in. Execute opens a modeless coordinate
 * prompt over the map window of the given layer. The FormClosed handler builds a point only when
 * the prompt closes with OK, adds it through an AddFeature command, navigates the map to it and
 * opens its property editor.
 */
using System;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using FeaturesLayer = TalsaTor.Features.FeaturesLayer;

namespace TalsaTor.Features.Plugins
{
  internal class AddCoordinatePlugin : FeaturePluginBase
  {
    public AddCoordinatePlugin()
        : base("{C27886A7-6ED4-4E08-B345-204B7538C39F}", "Coordinates", "Enter coordinates to draw a point")
    {
      Priority = 304;

      Icon = Properties.Resources.addCoordinateRibbonItem_Icon;
      Category = "Feature2";
    }

    /// <summary>
    /// Returns false for a non-features layer, when no map window is found, or on any exception.
    /// True only means the prompt was shown, not that a point was added.
    /// </summary>
    public override bool Execute(IMapView view, ILayer layer)
    {
      try
      {
        if (!(layer is FeaturesLayer featuresLayer))
          return false;

        var mapView = Controller.UIManager.FindWindow(featuresLayer.Map);
        if (mapView == null)
          return false;

        var prompt = new Features.Controls.CoordinatePromptForm(featuresLayer, mapView);
        prompt.FormClosed += PromptForm_FormClosed;
        prompt.Show(mapView as System.Windows.Forms.IWin32Window);

        return true;
      }
      catch
      {
        return false;
      }
    }

    private void PromptForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      try
      {
        if (!(sender is Features.Controls.CoordinatePromptForm form))
          return;

        if (form.DialogResult != System.Windows.Forms.DialogResult.OK)
          return;

        form.FormClosed -= PromptForm_FormClosed;

        if (form.Layer == null)
          return;

        if (form.MapForm == null)
          return;

        var coord = form.Coordinate;
        // Z becomes the altitude, the name comes from the layer's own naming, and Text is the
        // literal "{Name}".
        PointFeature feature = new PointFeature
        {
          Altitude = coord.Z,
          Geometry = new Data.GeometryModel.Point(coord.X, coord.Y, ""),
          Name = form.Layer.CreateFeatureName<PointFeature>(""),
          Text = "{Name}"
        };

        Controller.Execute(new AddFeature(feature, form.Layer));
        form.MapForm.Navigator.NavigateTo(coord, -1.0);
        form.MapForm.Controller.Execute(new EditFeatureProperties(feature));
      }
      catch (Exception ex)
      {
        // Errors are both logged and shown to the user, so a failed add is reported rather than
        // silent.
        Trace.TraceError("Error:\r\n{0}", ex);
        Controller.UIManager.DisplayError(ex, "AddCoordinatePlugin.FormClosed");
      }
    }
  }
}
