namespace TalsaTor.Tools.Plugins
{
  using CommonUI;
  using Common;
  using Geographic;
  using TalsaTor.Controls;
  using Core;
  using Interfaces;
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using Trace = TalsaTor.Common.Trace;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Drawing.Printing;
  using TalsaTor.Core.Rendering;
  using System.IO;
  using System.Windows.Forms;

  /// <summary>
  /// Export the map as an image
  /// </summary>
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  public class MapImage : ExportPluginBase
  {
    /// <summary>
    /// Extensions list seven formats but the save filter offers only PNG and JPG; other extensions
    /// can still be typed and are handled below.
    /// </summary>
    public MapImage()
      : base("{94FD7C53-BA67-43D3-9A36-9CE964633501}", "Export map image", "Export the current map as an image")
    {
      // defaults
      Priority = 700;

      // setup
      Extensions = new List<string> { "*.png", "*.jpg", "*.bmp", "*.gif", "*.tif" };
      // PromptForLayers is off because the whole rendered map is exported, not selected layers.
      Filter = "PNG File|*.png|JPG File|*.jpg";
      Icon = Properties.Resources.MapTileLayer;
      PromptForLayers = false;
    }

    /// <summary>
    /// Plugins can override this method to do the export based on the connection 
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="connection"></param>
    /// <param name="layers"></param>
    /// <returns></returns>
    protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
    {
      try
      {
        // view the map and extract the extents
        ExtentsView view = this.GetExtents(SelectAreaType.Map);

        // no view
        if (view == null)
          return false;

        // Only the area and pixel size chosen in the map view are rendered.
        return ExportFile(connection, view.Extents, view.View);
      }
      catch (System.Exception e)
      {
        Trace.TraceError("MapImage.ExportInternal: Error \r\n{0}", e);
        throw;
      }
    }

    /// <summary>
    /// Export the file
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="extents"></param>
    /// <param name="rect"></param>
    /// <returns></returns>
    private bool ExportFile(string connection, Extents extents, Rectangle rect)
    {
      // create an image using the render
      using (var image = RenderFactory.Create("Skia").RenderToImage(new Viewport(extents, rect), Map))
      {
        if (image == null)
          throw new ExportException("Error generating image for export");

        // get the extension
        string extension = Path.GetExtension(connection).Trim().ToLower();

        // The extension is trimmed and lower-cased first, so ".JPG" and ".Jpeg" match here.
        switch (extension)
        {
          case ".jpg":
          case ".jpeg":
            image.Save(connection, ImageFormat.Jpeg);
            break;
          case ".png":
            image.Save(connection, ImageFormat.Png);
            break;
          case ".bmp":
            image.Save(connection, ImageFormat.Bmp);
            break;
          case ".gif":
            image.Save(connection, ImageFormat.Gif);
            break;
          case ".tiff":
          case ".tif":
            image.Save(connection, ImageFormat.Tiff);
            break;
          default:
            // Any other extension is saved in the image's default format, regardless of the file
            // name.
            image.Save(connection);
            break;
        }
      }

      return true;
    }
  }
}
