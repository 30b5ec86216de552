/*
 * Opens a modeless prompt for drawing a line from a start coordinate, a bearing and a distance on
 * the given features layer. Execute returns false for any other layer type or on any exception.
 */
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features.Controls;
using TalsaTor.Interfaces;
using FeaturesLayer = TalsaTor.Features.FeaturesLayer;

namespace TalsaTor.Features.Plugins
{
  internal class ProjectLinePlugin : FeaturePluginBase
  {
    public ProjectLinePlugin() : base("{6F66A364-99DD-443B-B9A4-29C7CDDB35FC}", "Project", "Draw a line by coordinate, bearing, and distance")
    {
      Priority = 305;

      Icon = Properties.Resources.draw_line1;
      Category = "Feature2";
    }

    public override bool Execute(IMapView view, ILayer layer)
    {
      try
      {
        if (!(layer is FeaturesLayer featuresLayer))
          return false;

        s_promptForm = new ProjectPromptForm(featuresLayer, view as IMapForm);
        s_promptForm.Show(view as System.Windows.Forms.IWin32Window);

        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Static, so it is shared by every instance. Each Execute replaces it with the newest prompt.
    /// </summary>
    static ProjectPromptForm s_promptForm;
  }
}
