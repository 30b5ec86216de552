/*
 * Writes the first selected layer, when it is a features layer, to a features file. The
 * constructor sets the plugin's identity, priority, icon, file filter and extension on the base
 * class. ExportInternal takes a clone of the layer's data, gives it an empty ID and the layer's
 * name and source, then writes it to the connection path. Any failure is traced and rethrown, so
 * true is returned only once the write completes.
 */
namespace TalsaTor.Features
{
    using PrideLix.Utility;
    using System.Collections.Generic;
    using System.Diagnostics;
    using TalsaTor.CommonUI;
    using TalsaTor.Core;
    using TalsaTor.Data.FeatureModel;
    using TalsaTor.Interfaces;
    using System;
    using System.Linq;

    /// <summary>
    /// External plugin exporter for features files. Export only.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    internal class ExportFeatures : ExportPluginBase
    {
        public ExportFeatures()
            : base("{8F53B0E1-54F2-4A63-8810-5591FB071D44}", "Export Features", "Export TalsaTor features layer format (binary or Xml)")
        {
            Priority = 700;
            Icon = Properties.Resources.edit_path;
            Filter = $"TalsaTor Xml Features|*{Core.Properties.Resources.ExtFeaturesFile}";
            Extensions.AddItem(Core.Properties.Resources.ExtFeaturesFile);
            LayerID = PluginIDs.FEATURES_LAYER_ID;
        }

        #region Methods

        /// <summary>
        /// Exports the specified layers to file
        /// </summary>
        /// <param name="controller">Instance of controller</param>
        /// <param name="connection">File to export too</param>
        /// <param name="layers">List of layers to export</param>
        /// <returns>True for success</returns>
        protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
        {
            try
            {
                // Export features
                var layer = layers.FirstOrDefault() as FeaturesLayer;
                // Only the first layer is used; an empty list and a first layer of any other type
                // both end here.
                if (layer == null) throw new Common.ExportException("No features layer selected");

                var features = layer.Data.Clone();
                // The written data takes an empty ID and its name and source come from the layer.
                features.ID = Guid.Empty;
                features.Name = layer.Name;
                features.Source = layer.Source;
                
                features.ToFile(connection);
                return true;
            }
            catch (Exception ex)
            {
                // Logging then rethrowing means callers still get the exception instead of a false
                // result.
                Trace.TraceError("ExportFeatures.ExportInternal: Error \r\n{0}", ex);
                throw;
            }
        }


        #endregion Methods
    }
}
