/*
 * Base class for tile layer plugins that sets their priority and required edition and, on
 * controller assignment, fills static settings shared by all tiling plugins. Configuration comes
 * from the tile settings plugin, and the cache path is resolved once from that configuration or a
 * temp folder. The layer creation members return null unless a subclass overrides them.
 */
using PrideLix.Utility;
using System.IO;
using System.Xml;
using System.Web;
using BruTile;
using TalsaTor.Data;
using TalsaTor.Common;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;
using System.Drawing;
using System.Net.Http;
using System.Security.Authentication;
using HttpResponseMessage = System.Net.Http.HttpResponseMessage;

namespace TalsaTor.Tiles
{
   public class TileLayerPluginBase : PluginBase, ILayerPlugin
   {
      public TileLayerPluginBase(string id, string name, string description) : base(id, name, description)
      {
         Priority = 400;
         Requires(Edition.Professional);
      }

      protected TileLayerPluginBase(string id, string name, string description, Icon icon) : base(id, name, description)
      {
         Icon = icon;
         Priority = 400;
         Requires(Edition.Professional);
      }

      public override bool SetController(IController controller)
      {
         base.SetController(controller);
         // Assigned on every call, so the static value follows the settings plugin each time any
         // tiling plugin attaches.
         Configuration = TileSettingsPlugin.Configuration;
         if (!string.IsNullOrEmpty(TileCachePath)) // If another tiling plugin has set the path...
            return true;
         TileCachePath = Paths.Expand(Configuration?.CachePath);
         // A null configuration or empty cache path falls back to Cache/Tiles under the expanded
         // temp directory.
         if (string.IsNullOrEmpty(TileCachePath))
            TileCachePath = Path.Combine(Paths.Expand("{TalsaTorTemp}"), "Cache", "Tiles");
         return true;
      }

      public static TilePluginConfiguration Configuration { get; set; } = new TilePluginConfiguration();

      /// <summary>
      /// Static, so the first plugin to resolve a path fixes it for every later SetController call.
      /// </summary>
      public static string TileCachePath { get; set; }


      public virtual ILayer CreateLayer()
      {
         return null;
      }

      /// <summary>
      /// The XML overload also returns null here, so a subclass must override it to restore a layer
      /// from an element.
      /// </summary>
      public virtual ILayer CreateLayer(XmlElement any)
      {
         return null;
      }

      public virtual string CreatesType => null;
   }
}
