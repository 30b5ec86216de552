/*
 * Imports a base map configuration from a .BaseMap.xml file into the shared BaseMapIndex and
 * returns one layer that shows it. A map set with the same name is removed first, so importing
 * again replaces the entry instead of duplicating it.
 */
namespace TalsaTor.BaseMap
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using CommonUI;
    using Interfaces;
    using PluginLib;
    using PrideLix.Utility;
    using Geographic;

    /// <summary>
    /// An import plugin for the BaseMapConfig files.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class ImportBaseMap : ImportPluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportBaseMap"/> class.
        /// </summary>
        public ImportBaseMap()
            : base("{24F56A81-A34B-43E2-99A2-608BAB2CAB89}",
                       "Import Base Map Configuration",
                       "Import base map data from XML configuration")
        {
            Priority = 700;
            Requires(Edition.Desktop);
            Extensions.Add(".BaseMap.xml");
            Filter = "XML Config File|*.BaseMap.xml";
            Icon = Properties.Resources.layer_cell_cats;
        }

        #region IImportPlugin Members

        /// <summary>
        /// Imports from a BaseMap Configuration file.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            // The name is derived from the connection string and decides which existing entries
            // are dropped.
            var mapName = BaseMapIndex.GetMapSetName(connection);
            if (BaseMapIndex.Instance.Contains(mapName))
                BaseMapIndex.Instance.BaseMaps.RemoveAll(x => x.Name == mapName);

            Trace.TraceInformation("Adding new base map \"{0}\"", mapName);
            var baseMap = BaseMapConfig.FromFile(connection);
            BaseMapIndex.Instance.Add(baseMap);
            // The first map added to an empty index becomes the default; later imports leave the
            // default unchanged.
            if (BaseMapIndex.Instance.BaseMaps.Count == 1)
                BaseMapIndex.Instance.Default = baseMap.Name;
            // AddItem hands back the list, so the result holds exactly one layer.
            return new List<ILayer>().AddItem(new BaseMapLayer { BaseMapConfig = baseMap });
        }

        public override bool CanOpen(string fileName)
        {
            try
            {
                // Any exception, including one from a missing file, marks the file as not
                // openable; the parsed object is discarded, so an import parses the file again.
                var bmg = BaseMapConfig.FromFile(fileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
