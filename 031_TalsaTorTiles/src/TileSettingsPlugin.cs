/*
 * Holds the tile cache settings in a static configuration that other plugins share. It reads and
 * writes them as XML through Any. When it receives its controller, it passes the expanded cache
 * folder to the tile layers. It can also open a window for editing the settings.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;
using PrideLix.Utility;

namespace TalsaTor.Tiles {
    internal class TileSettingsPlugin : PluginBase {

        public static string DEFAULT_CACHE = "{TalsaTorTemp}\\Cache\\Tiles";

        public TileSettingsPlugin ()
            : base("{E1689BF0-C831-4C16-AB6F-6C167659FCEB}", "TileCache settings", "Settings for plugins that rely on tilecache") {
            Priority = 200;//load before plugins that require it so the configuration is loaded.
            HasConfiguration = true;
        }

        public override bool SetController(IController controller) {
            // The tile layers cache their tiles in the folder of these settings.
            TileLayerPluginBase.TileCachePath = Paths.Expand(Configuration.CachePath);
            return base.SetController(controller);
        }

        public override XmlElement Any {
            get {
                return Configuration.ToElement();
            }
            set {
                // A missing element falls back to default settings instead of failing.
                if(value == null)
                    Configuration = new TilePluginConfiguration();
                else
                    Configuration = Serializable<TilePluginConfiguration>.FromElement(value);
            }
        }

        /// <summary>
        /// Static, so the value loaded through Any is the one other tile plugins read. It starts as
        /// default settings before any XML arrives.
        /// </summary>
        public static TilePluginConfiguration Configuration {
            get;
            set;
        } = new TilePluginConfiguration();

        public override bool Configure(IWin32Window parent) {
            // Reports success only when the controller returns a window.
            return Controller.OpenWindow(new Controls.TileSettingsConfigControl(Configuration), DockAreas.Document, DockState.Document, Icon) != null;
        }
    }
}
