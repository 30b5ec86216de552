namespace TalsaTor.Features
{
    using PrideLix.Utility;
    using System.Collections.Generic;
    using System.Diagnostics;
    using TalsaTor.CommonUI;
    using TalsaTor.Core;
    using TalsaTor.Data;
    using TalsaTor.Geographic;
    using TalsaTor.Interfaces;
    using System.Xml.XPath;
    using TalsaTor.Data.FeatureModel;
    using System.Xml;

    /// <summary>
    /// External plugin importer for features files. Import only.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    internal class ImportFeatures : ImportPluginBase
    {
        /// <summary>
        /// Registers under a GUID that differs from the exporter's. The two plugins are separate
        /// entries that share one file extension.
        /// </summary>
        public ImportFeatures()
            : base("{3CBA7C59-A743-404F-8CF5-6FC57108B408}", "Import Features", "Import TalsaTor features layer format (binary or Xml)")
        {
            Priority = 700;
            // The extension entry carries a leading "*" wildcard, unlike the exporter's bare
            // extension.
            Extensions.AddItem($"*{Core.Properties.Resources.ExtFeaturesFile}");
            Filter = "TalsaTor Features Files|*" + Core.Properties.Resources.ExtFeaturesFile;
            Icon = Properties.Resources.edit_path;
        }

        #region Methods

        /// <summary>
        /// Import the given file
        /// </summary>
        /// <param name="controller">Instance of controller</param>
        /// <param name="connection">Features file to import</param>
        /// <returns>List of imported layers</returns>
        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            // Import feature data
            var xml = Data.FeatureModel.FeaturesData.FromFile(connection);

            // Always returns one new layer holding the loaded data. The ui flag is not used here.
            return new List<ILayer>().AddItem(new FeaturesLayer(xml));
        }

        #endregion Methods
    }
}
