/*
 * Exports the visible map area as a KMZ file of ground overlays for a Garmin GPS. The save dialog
 * opens on a device's CustomMaps folder if one is found. ExportInternal fetches the current area
 * and calls DoExport, which renders it as one image or as a grid of tiles of at most 1024 pixels.
 * For each image, WriteKml saves a JPEG into a temp working folder and appends a matching
 * GroundOverlay. DoExport then writes doc.kml into that folder, zips the folder into the chosen
 * file and deletes it; both methods build the folder path the same way and must stay in step.
 */
using PrideLix.Utility;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using TalsaTor.GPS.Properties;

namespace TalsaTor.GPS.Plugins
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class GarminRasterMapExport : ExportPluginBase
    {
        /// <summary>
        /// Opens the KML document and a Folder. It has no placeholders, so it is appended as is,
        /// and kmlFooter closes the Folder.
        /// </summary>
        const string kmlHeaderTemplate =
            @"<?xml version=""1.0"" encoding=""UTF-8""?>
<kml
    xmlns=""http://www.opengis.net/kml/2.2"" 
    xmlns:gx=""http://www.google.com/kml/ext/2.2"" 
    xmlns:kml=""http://www.opengis.net/kml/2.2"" 
    xmlns:atom=""http://www.w3.org/2005/Atom"">
    <Folder>
        <name></name>
        <description>
            Created by Mapworks Studio http://www.mapworks.example
        </description>";

        /// <summary>
        /// Filled by WriteKml once per image: {0} is the overlay name, {1} the draw order, {2} the
        /// image file inside the KMZ, and {3} to {6} the north, south, east and west edges in
        /// unprojected coordinates.
        /// </summary>
        const string kmlOverlayTemplate =
            @"       <GroundOverlay>
            <name>{0}</name>
            <color>bdffffff</color>
            <drawOrder>{1}</drawOrder>
            <Icon>
                <href>{2}</href>
                <viewBoundScale>1.0</viewBoundScale>
            </Icon>
            <LatLonBox>
                <north>{3}</north>
                <south>{4}</south>
                <east>{5}</east>
                <west>{6}</west>
                <rotation>0.0</rotation>
            </LatLonBox>
        </GroundOverlay>";

        const string kmlFooter =
            @"  </Folder>
</kml>";

        public GarminRasterMapExport()
            : base("{65D63207-1795-4651-B117-43935962EF2C}", "Garmin Raster Map Export", "Export a raster map to a Garmin GPS")
        {
            Priority = 700;
            Requires(Edition.Pro);
            Filter = "KMZ File|*.kmz";
            Extensions.Add(".kmz");
            Icon = Resources.Garmin_eTrex;
            // Layers are not prompted for; DoExport renders the whole of this.Map and ignores the
            // layers list.
            PromptForLayers = false;
        }

        protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
        {
            try
            {
                // we will use the current screen's local projection to calculate the area we need              
                var area = this.GetExtents(SelectAreaType.CurrentArea, 4.0f);
                if (area == null) return false;
                return DoExport(View as IMapForm, connection, area.View, area.Extents);
            }
            catch (Exception ex)
            {
                Trace.TraceError("GarminRasterMapExport.ExportInternal: Error:\r\n{0}", ex);
                // The error is logged and then rethrown, so the caller still sees the failure.
                throw;
            }
        }

        protected override bool ExportPromptForConnection()
        {
            var drives = GarminDevice.ScanForGarminDevices();
            string path = string.Empty;
            // If more than one device has a Garmin\CustomMaps folder, the last one found becomes
            // the dialog's starting folder; with none, the dialog opens at its default.
            foreach (var drive in drives)
            {
                var customMapPath = System.IO.Path.Combine(drive.Name, "Garmin", "CustomMaps");
                if (Directory.Exists(customMapPath))
                {
                    path = customMapPath;
                }
            }
            var dlgExport = new SaveFileDialog();
            dlgExport.Title = this.Description;
            dlgExport.Filter = this.Filter;
            dlgExport.DefaultExt = "*.kmz";
            // dlgShpWriterSettings is the same dialog object as dlgExport, so this using disposes
            // the dialog once it closes.
            using (var dlgShpWriterSettings = dlgExport)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    dlgExport.InitialDirectory = path;
                    dlgExport.RestoreDirectory = true;
                }
                if (dlgShpWriterSettings.ShowDialog(Controller.MainForm as IWin32Window) != DialogResult.OK)
                    return false;
                return Export(Controller, dlgShpWriterSettings.FileName, null);
            }

        }

        private bool DoExport(IMapForm view, string connection, Rectangle pageSize, Extents extents)
        {
            string fileName = Path.GetFileName(connection);
            // KML's LatLonBox takes geographic coordinates, so the view's projected extents are
            // unprojected for the KML, while rendering keeps using the projected extents.
            Extents projectedExtent = ProjectionHelper.Unproject(view.Projection, extents);
            StringBuilder kml = new StringBuilder();
            kml.Append(kmlHeaderTemplate);
            RaiseUpdateProgress(-1, "Generating image...");

            // A page smaller than 1024 pixels in both directions is rendered as one image.
            if (pageSize.Width < 1024 && pageSize.Height < 1024)
            {
                IMapRenderer renderer = RenderFactory.Create("Skia");
                IViewport viewport = new Viewport(extents, pageSize.Size);
                using (Image tile = renderer.RenderToImage(viewport, this.Map))
                {
                    // Cancellation is checked only after the single image has been rendered;
                    // returning here writes no KMZ.
                    if (this.Progress.IsCancelled) return false;
                    WriteKml(fileName, tile, projectedExtent, 0, kml);
                }
            }
            else
            {
                /*  All parts of the image may will be not be filled, split the image into 1024x1024 images and output them as GroundOverlays   
                    so the mobile device can load them */
                int xtiles = (int)Math.Ceiling(pageSize.Width / 1024.0f);
                // Map width covered by one full 1024-pixel tile. Example: a 2500 by 1800 pixel
                // page gives xtiles 3 and ytiles 2, and each full tile spans extents.Width / 2.44
                // map units across.
                double dblTileMapWidth = extents.Width / (pageSize.Width / 1024.0f);
                int ytiles = (int)Math.Ceiling(pageSize.Height / 1024.0f);
                double dblTileMapHeight = extents.Height / (pageSize.Height / 1024.0f);
                int imageDrawOrder = 0;

                int tileWidth, tileHeight;
                double dblNewTileMapWidth, dblNewTileMapHeight;
                int totalTiles = xtiles * ytiles;
                int counter = 0;

                RaiseUpdateProgress(-1, "Exporting KMZ...");
                for (int xTilesToRender = 0; xTilesToRender < xtiles; xTilesToRender++)
                {
                    // The last column takes the leftover pixels and map width: 2500 - 2 * 1024 =
                    // 452 pixels in the example, and extents.Width minus two full tile widths.
                    tileWidth = (xtiles - xTilesToRender) == 1 ? pageSize.Width - (1024 * (xtiles - 1)) : 1024;
                    dblNewTileMapWidth = (xtiles - xTilesToRender) == 1 ? extents.Width - (dblTileMapWidth) * (xtiles - 1) : dblTileMapWidth;
                    for (int yTilesToRender = 0; yTilesToRender < ytiles; yTilesToRender++)
                    {
                        if (this.Progress.IsCancelled) return false;
                        counter++;
                        this.Progress.ReportProgress((double)counter / totalTiles);
                        // last row might not be quite 1024
                        tileHeight = (ytiles - yTilesToRender) == 1 ? pageSize.Height - (1024 * (ytiles - 1)) : 1024;
                        // Matching the pixel height, the last row gets extents.Height minus the
                        // full rows above it; with ytiles 2, row 1 is drawn at 1800 - 1024 = 776
                        // pixels in the example.
                        dblNewTileMapHeight = (ytiles - yTilesToRender) == 1 ? extents.Height - dblTileMapHeight * (yTilesToRender) : dblTileMapHeight;
                        //Our new tile, make it 1024x1024 or less
                        Extents tileExtents = (ytiles - yTilesToRender) == 1 ?
                            new Extents(extents.X + xTilesToRender * dblTileMapWidth,
                                        extents.Top - (yTilesToRender) * dblTileMapHeight - dblNewTileMapHeight,
                                        dblNewTileMapWidth,
                                        dblNewTileMapHeight) :
                            new Extents(extents.X + xTilesToRender * dblTileMapWidth,
                                extents.Top - (yTilesToRender + 1) * dblTileMapHeight,
                                dblNewTileMapWidth,
                                dblNewTileMapHeight);

                        // Columns step right from extents.X and rows step down from extents.Top.
                        // Each tile's extents are unprojected separately for its own LatLonBox.
                        Extents projectedTile = ProjectionHelper.Unproject(view.Projection, tileExtents);
                        IMapRenderer renderer = RenderFactory.Create("Skia");
                        IViewport viewport = new Viewport(tileExtents, new SizeF(tileWidth, tileHeight));

                        using (Image tile = renderer.RenderToImage(viewport, this.Map))
                        {
                            // Each tile takes the next number, so images are named fileName_0,
                            // fileName_1 and so on: column by column, with the top row first in
                            // each column.
                            WriteKml(fileName, tile, projectedTile, imageDrawOrder++, kml);
                        }
                    }
                }
            }

            kml.Append(kmlFooter);
            // KML Data now up to date, but KML file is missing images. Zip it up and save it to disk
            // Construct path of the temp folder holding the KML file and the tile images
            string workingPath = Path.Combine(Paths.Expand("{TalsaTorTemp}"), "GPS", fileName.Replace(".", "_"));
            // doc.kml goes into the folder that WriteKml filled with the JPEG tiles, so the
            // document and its images sit side by side in the archive.
            string docPath = Path.Combine(workingPath, "doc") + ".kml";
            // save Kml
            using (StreamWriter writer = new StreamWriter(docPath))
            {
                writer.Write(kml.ToString());
            }
            FastZip fz = new FastZip();
            // Zips the working folder, recursing into subfolders, into the chosen output file; a
            // KMZ is an ordinary zip archive.
            fz.CreateZip(connection, workingPath, true, @"\.*");


            if (Directory.Exists(workingPath))
                Directory.Delete(workingPath, true);

            return true;
        }

        /// <summary>
        /// Saves one rendered image as a JPEG in the temp working folder and appends its
        /// GroundOverlay to sb. The directory argument is the output file name: for "map.kmz" the
        /// folder is {TalsaTorTemp}\GPS\map_kmz and image 2 is saved as map_2.jpg. Any error is
        /// traced and swallowed, so the export goes on with the next image.
        /// </summary>
        private void WriteKml(string directory, Image tile, Extents tileExtents, int number, StringBuilder sb)
        {
            try
            {
                // Export tile to the gps directory
                string workingPath = Path.Combine(Paths.Expand("{TalsaTorTemp}"), "GPS", directory.Replace(".", "_"));
                if (!Directory.Exists(workingPath))
                    Directory.CreateDirectory(workingPath);
                string strFileNameOnly = Path.GetFileNameWithoutExtension(directory);
                string strImageName = String.Format("{0}_{1}", strFileNameOnly, number);
                // Every overlay gets the same draw order, 51. The href is just the image name, so
                // it resolves to the JPEG stored beside doc.kml in the archive.
                sb.AppendFormat(kmlOverlayTemplate, strImageName, 51, strImageName + ".jpg", tileExtents.Top, tileExtents.Bottom, tileExtents.Right, tileExtents.Left);
                string path = Path.Combine(workingPath, strImageName) + ".jpg";
                tile.Save(path, ImageFormat.Jpeg);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error creating file\r\n{0}", ex);
            }
        }
    }
}
