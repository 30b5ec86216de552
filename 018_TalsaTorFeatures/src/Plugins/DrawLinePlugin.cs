/*
 * Provides two line plugins. DrawLinePlugin pushes a line-drawing input handler onto the view, and
 * EditLinePlugin pushes a line-editing handler, but only when the feature is a LineFeature.
 */
using TalsaTor.Interfaces;

namespace TalsaTor.Features.Plugins
{
  internal class DrawLinePlugin : FeaturePluginBase
  {
    public DrawLinePlugin() : base("{5AB3E5A9-E5F0-45BD-B2F8-BBF606DB8562}", "Line", "Draw a line")
    {
      Priority = 301;

      Icon = Properties.Resources.edit_path;
    }

    public override bool Execute(IMapView view, ILayer layer)
    {
      return view.PushInputHandler(new LineDrawHandler(view, layer as FeaturesLayer));
    }
  }

  internal class EditLinePlugin : FeatureEditPlugin<Data.FeatureModel.LineFeature>
  {
    public EditLinePlugin() : base("{C8841471-6A02-4EDB-A540-3AA080D79BA4}", "Line Edit", "Edit a line feature")
    {
      Icon = Properties.Resources.edit_path;
    }

    public override bool Edit(IMapView view, ILayer layer, IFeature feature)
    {
      // The type check runs first, so a non-line feature returns false without touching the view.
      // The handler receives only the view and the layer, not the feature.
      return (feature is Data.FeatureModel.LineFeature f &&
              view.PushInputHandler(new LineEditHandler(view, layer as FeaturesLayer)));
    }
  }
}
