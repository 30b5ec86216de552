    /*
     * Declares a contract for plugins that edit a feature in a layer shown in a map view, plus an
     * interface exposing a feature collection.
     */
    using TalsaTor.Interfaces;

    namespace TalsaTor.Data.FeaturesV1;

    public interface IFeatureEditPlugin : IFeaturePlugin, IPlugin, IIDBase, IControllable, IPluginData
    {
        string EditType { get; }

        bool Edit(IMapView view, ILayer layer, Feature feature);
    }

    public interface IAggregateFeature
    {
        FeatureCollection Features { get; }
    }
