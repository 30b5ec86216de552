/*
 * Provides two point plugins. DrawPointPlugin pushes a point-drawing input handler onto the view,
 * and EditPointPlugin pushes a point-editing handler only when the feature is a PointFeature.
 */
using TalsaTor.Interfaces;

namespace TalsaTor.Features.Plugins
{
  internal class DrawPointPlugin : FeaturePluginBase
  {
    public DrawPointPlugin() : base("{C93D5468-7007-4AF4-B69C-01B97DB31023}", "Point", "Draw a point")
    {
      Icon = Properties.Resources.edit_node;
    }

    public override bool Execute(IMapView view, ILayer layer)
    {
      return view.PushInputHandler(new PointDrawHandler(view, layer as FeaturesLayer));
    }
  }

  internal class EditPointPlugin : FeatureEditPlugin<Data.FeatureModel.PointFeature>
  {
    public EditPointPlugin() : base("{85A571F1-4288-4850-A510-E17E305BF4CB}", "Point Edit", "Edit a point feature")
    {
      Icon = Properties.Resources.edit_node;
    }

    public override bool Edit(IMapView view, ILayer layer, IFeature feature)
    {
      // A non-point feature returns false before the view is touched. The handler gets the view
      // and layer but not the feature.
      return (feature is Data.FeatureModel.PointFeature f &&
              view.PushInputHandler(new PointEditHandler(view, layer as FeaturesLayer)));
    }
  }
}
