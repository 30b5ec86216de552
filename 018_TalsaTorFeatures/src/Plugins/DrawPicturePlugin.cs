/*
 * Places a JPEG photo on the map as a waypoint. DrawPicturePlugin runs an ImageImport, which loads
 * the file and reads latitude, longitude and altitude from its metadata. When both latitude and
 * longitude are present, the waypoint is added at once; otherwise a coordinate prompt is shown and
 * the waypoint is added when it closes with OK. m_image and m_path carry the loaded image and the
 * file path from ImportInternal to that later handler. The waypoint shows a 32×32 thumbnail as its
 * icon, and the picture is copied to the map's save directory and attached.
 */
using System.IO;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

using FeaturesLayer = TalsaTor.Features.FeaturesLayer;

namespace TalsaTor.Features.Plugins
{
  internal class DrawPicturePlugin : FeaturePluginBase
  {
    public DrawPicturePlugin() : base("{7CE51614-F3E4-47D0-8EFD-7BC7BB6A9300}", "Picture", "Add a picture to the map")
    {
      Priority = 314;
      Requires(Edition.Professional);

      // properties
      Icon = Properties.Resources.image_link;
      Category = "Feature2";
    }

    ///////////////////////////////////////////////////////////////////////////////////////////

    public override bool Execute(IMapView view, ILayer layer)
    {
      // The layer is only type-checked. ImageImport chooses its own target layer, and true is
      // returned whatever the import does.
      if (!(layer is FeaturesLayer featuresLayer))
        return false;

      // Run the import plugin and get the result
      var importPlugin = new ImageImport();
      // Set before Import because AddImage and GetLayer use the base Controller.
      importPlugin.SetController(Controller);
      importPlugin.Import(Controller);

      return true;
    }
  }

  internal class ImageImport : ImportPluginBase
  {
    /// <summary>
    /// Keeps the file path until the coordinate prompt closes.
    /// </summary>
    string m_path;

    ///////////////////////////////////////////////////////////////////////////////////////////

    public ImageImport()
        : base("{CB7DA26A-3574-40F3-81F4-D642A0731F5C}", "Import Picture", "Import a picture with GPS coordinates and place it on the map")
    {
      Priority = 700;
      Filter = "JPEG Images|*.jpg;*.jpeg";
      Icon = Properties.Resources.image_link;
      Extensions = new System.Collections.Generic.List<string> { ".jpg", ".jpeg" };
    }

    /// <summary>
    /// Loaded in ImportInternal and used by AddImage for the thumbnail, including when AddImage
    /// runs later from the prompt's close handler.
    /// </summary>
    private System.Drawing.Image m_image = null;
    ///////////////////////////////////////////////////////////////////////////////////////////

    protected override System.Collections.Generic.List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
    {
      try
      {
        m_image = System.Drawing.Image.FromFile(connection);

        var latitude = ImageMetaData.GetLatitude(m_image);
        var longitude = ImageMetaData.GetLongitude(m_image);
        var altitude = ImageMetaData.GetAltitude(m_image);

        var layer = GetLayer<FeaturesLayer>(controller);

        // Either value missing sends the import to the prompt, so a photo with latitude but no
        // longitude is still placed by hand. Returning null means no layer is handed back now.
        if (latitude == null || longitude == null)
        {
          var form = controller.UIManager.FindWindow(layer.Map);

          if (form == null)
            return null;

          m_path = connection;

          var prompt = new Features.Controls.CoordinatePromptForm(layer, form);
          prompt.FormClosed += Form_FormClosed;
          prompt.Show(form as System.Windows.Forms.IWin32Window);

          return null;
        }

        return new System.Collections.Generic.List<ILayer>().AddItem(AddImage(layer, controller,
            connection, latitude, longitude, altitude));
      }
      catch (System.Exception ex)
      {
        Trace.TraceError("ImageImport.ImportInternal: Error reading JPEG File \"{0}\":\r\n{1}", connection, ex);
        // Rethrown after logging so the caller still sees the failure.
        throw;
      }
    }

    ///////////////////////////////////////////////////////////////////////////////////////////

    FeaturesLayer AddImage(FeaturesLayer layer, IController controller, string connection, double? latitude,
        double? longitude, double? altitude)
    {
      // Create icon from the image

      var image = new ImageType(m_image.GetThumbnailImage(32, 32, () => false, System.IntPtr.Zero), true);
      // Named after the file without its extension, so "beach.jpg" gives "beach".
      image.Name = Path.GetFileNameWithoutExtension(connection);

      // Create feature

      var mapView = controller.UIManager.FindWindow(Controller.Maps.Active);

      // The point takes longitude first, then latitude. Missing values become 0, and
      // AltitudeSpecified records whether the altitude came from real data.
      var feature = new TalsaTor.Data.FeatureModel.WaypointFeature
      {
        Geometry = new TalsaTor.Data.GeometryModel.Point(longitude ?? 0, latitude ?? 0),
        Style = new TalsaTor.Data.StyleModel.IconPointStyle(image),
        Altitude = altitude ?? 0,
        AltitudeSpecified = altitude != null
      };

      // Add attachment to the feature and copy it to the saveDirectory

      var newPath = Core.Extensions.CopyToSaveDirectory(Controller.Maps.Active, connection);
      // Falls back to the original file path when the copy returns null or empty.
      if (newPath.IsNullOrEmpty())
        newPath = connection;

      // Add feature to the layer, then the picture as its image attachment (found through the
      // feature's map), which the Image and Attachment aspects show

      layer.Add(feature);
      feature.AddImage(newPath);

      return layer;
    }

    ///////////////////////////////////////////////////////////////////////////////////////////

    T GetLayer<T>(IController controller) where T : FeaturesLayer
    {
      // Tries the active layer first, then the first layer of type T in the active map, and only
      // then creates a layer and adds it through an AddLayer command.
      var ret = controller.GetActiveLayer() as T;
      if (ret == null)
        ret = Controller.Maps.Active.Layers.OfType<T>().FirstOrDefault();

      if (ret == null)
      {
        ret = new FeaturesLayer() as T;
        base.Controller.Execute(new AddLayer(ret));
      }

      return ret;
    }

    ///////////////////////////////////////////////////////////////////////////////////////////

    void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      if (!(sender is Controls.CoordinatePromptForm form))
        return;

      // Detached before the result check, so a cancelled prompt also drops the handler.
      form.FormClosed -= Form_FormClosed;
      if (form.DialogResult != System.Windows.Forms.DialogResult.OK)
        return;
      // The prompt's Y is passed as latitude and X as longitude, matching AddImage's parameter
      // order.
      AddImage(form.Layer, base.Controller, m_path, form.Coordinate.Y, form.Coordinate.X, form.Coordinate.Altitude);
    }
  }
}
