/*
 * Registers an import plugin for base map files, covering both the text MP extension and the
 * binary basemap extension, and requires the Professional edition. ImportInternal wraps the single
 * layer built by ImportLayer in a list. ImportLayer reads and styles the features, then builds a
 * BaseMapFileLayer with Features preset and Processed set. Because of this, the layer's Initialize
 * neither reads the file again nor restyles the features.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using PrideLix.Utility;
using TalsaTor.BaseMap.Objects;
using TalsaTor.CommonUI;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.BaseMap
{
    /// <summary>
    /// Class ImportBaseMapFile Import Plugin support.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class ImportBaseMapFile : ImportPluginBase
    {   /// <summary>
        /// Constructor for interface.
        /// </summary>
        public ImportBaseMapFile()
            : base("{D6D4B9D3-062F-43A3-B4AE-65906D0A9F26}", "Base Map Format", "Import Base Map file format")
        {
            Priority = 700;
            Requires(Edition.Professional);
            // This follows the file dialog filter format "label|patterns", with the two extension
            // patterns separated by a semicolon.
            Filter = "Base Map File|*" + Properties.Resources.ExtMPFile + ";*" + Core.Properties.Resources.ExtMapBasemap;
            Icon = Properties.Resources.layer_database;

            Extensions.AddItem(Properties.Resources.ExtMPFile)
                      .AddItem(Core.Properties.Resources.ExtMapBasemap);
        }
        /// <summary>
        /// Interface method to import the document.
        /// </summary>
        /// <param name="controller">Controller for IO</param>
        /// <param name="connection">connection string for database or file name.</param>
        /// <param name="ui">In UI mode</param>
        /// <returns>Layer created from input.</returns>
        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            // If ImportLayer fails, it returns null, and that null is still added, so the list
            // holds one null entry.
            return new List<ILayer>().AddItem(ImportLayer(controller, connection));
        }
        private BaseMapFileLayer ImportLayer(IController controller, string file)
        {
            try
            {
                // Read returns null on a load error. The following line then throws, and the catch
                // below turns that into a null result.
                var features = BaseMapReader2.Read(file);
                Utility.Load(controller.StyleManager).Process(features);

                // BaseDirectory is stored here so that Initialize resolves the directory from this
                // file's folder before trying any map-level paths.
                var layer = new BaseMapFileLayer()
                                {
                                    Name = features.Name, 
                                    Features = features,
                                    BaseMapConfig = new BaseMapConfig()
                                                    {
                                                        Index = Path.GetFileName(file), 
                                                        BaseDirectory = Path.GetDirectoryName(file), 
                                                        Name = features.Name, 
                                                        ShowElevationSpecified = true, 
                                                        ShowElevation = true
                                                    },
                                    Processed = true
                                };
                // Loaded is marked here because the features were read directly from the file
                // rather than through the layer.
                layer.Features.Loaded = true;
                return layer;
            }
            catch (Exception e)
            {
                Trace.TraceError("ImportBaseMapFile.ImportLayer: Error importing \"{0}\":\r\n{1}", file, e);
                return null;
            }
        }    
    }
}
