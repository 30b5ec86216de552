namespace TalsaTor.Tools.Plugins
{
  using PrideLix.Utility;
  using CommonUI;
  using Common;
  using Controls = TalsaTor.Controls;
  using Interfaces;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Core;
  using System.Diagnostics;
  using Trace = TalsaTor.Common.Trace;
  using System.IO;
  using System.Windows.Forms;
  using ICSharpCode.SharpZipLib.Core;
  using ICSharpCode.SharpZipLib.Zip;
  using System.Threading;
  using Tools.Forms;

  /// <summary>
  /// Import a compressed file
  /// </summary>
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  class ImportZipFilePlugin : ImportPluginBase
  {
    public ImportZipFilePlugin()
      : base("{6F06ED28-39BD-41E3-944E-A1AF29FF8B92}", "Import ZIP file", "Import a compressed file or folder")
    {
      // defaults
      Priority = 700;

      // setup
      Filter = "Compressed File|*.zip;*.gzip;*.tar;*.BZip2;*.lzw";
      // The list replaces the base extensions rather than adding to them; only ZIP archives are
      // extracted, since the extraction below uses FastZip.ExtractZip.
      Extensions = new List<string> { ".zip", ".gzip", ".tar", ".BZip2", ".lzw" };
      Icon = Properties.Resources.folder_vertical_zipper;
    }

    /// <summary>
    /// Import methods
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="connection"></param>
    /// <returns></returns>
    protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
    {
      // this is the folder where the zip is expanded
      var unzipFolder = UnzipFolder(connection);

      // The finally block deletes the extraction folder whether the import succeeds, fails or is
      // cancelled, so opened layers must not depend on the extracted files after this method
      // returns.
      try
      {
        if (StringHelper.IsNullOrEmpty(unzipFolder))
          throw new ImportException("Error decompressing \"" + connection + "\"");

        if (!Directory.Exists(unzipFolder))
          throw new ImportException("Error decompressing \"" + connection + "\" folder does not exist");

        // if there is a UI show the folder view form
        if (ui)
        {
          // The user can review the extracted contents before any layers are opened; Cancel
          // returns null.
          ShowDirectoryForm form = new ShowDirectoryForm(unzipFolder);

          // user presses cancel
          if (Controller.UIManager.ShowDialog(form) != DialogResult.OK)
            return null;
        }

        return ImportLayers(controller, unzipFolder);
      }
      catch (Exception ex)
      {
        Trace.TraceError("ImportZipFilePlugin.ImportInternal: Error importing {0}:\r\n{1}", connection, ex);
        throw;
      }
      finally
      {
        // delete the extracted files
        FileSystem.DeleteDirectory(unzipFolder, true);
      }
    }

    /// <summary>
    /// Imports the files in the folder: OpenFolder puts them in a group layer named after the folder,
    /// which is returned for the import to add.
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="folder"></param>
    /// <returns></returns>
    private List<ILayer> ImportLayers(IController controller, string folder)
    {
      var opened = new GroupLayer();
      return controller.Execute<List<ILayer>>(new Controls.OpenFolder(folder, opened, false)) == null ? null : opened.Layers.ToList();
    }

    /// <summary>
    /// Unzip the data to a folder
    /// </summary>
    /// <param name="connection"></param>
    /// <returns></returns>
    private string UnzipFolder(string connection)
    {
      try
      {
        // TalsaTor temp folder
        var folder = Path.Combine("{TalsaTorTemp}".Expand(), "Zip", Path.GetFileNameWithoutExtension(connection));

        // Removes leftovers from an earlier import of an archive with the same name; two archives
        // with the same file name share one folder.
        FileSystem.DeleteDirectory(folder, true);

        if (!Directory.Exists(folder))
          Directory.CreateDirectory(folder);

        // zip
        FastZipEvents events = new FastZipEvents
        {
          // add the hander for updating the progress bar
          Progress = ZipProgressHandler
        };

        // create the parser
        FastZip parser = new FastZip(events);

        // unzip files
        parser.ExtractZip(connection, folder, null);

        // The folder is under the TalsaTor temp directory, in Zip\<archive name without
        // extension>.
        return folder;
      }
      catch (Exception ex)
      {
        Trace.TraceError("ImportZipFilePlugin.UnzipFolder: Error:\r\n{0}", ex);
        throw;
      }
    }

    /// <summary>
    /// When the plugin is doing a batch operation this method handles the progress
    /// bar updating
    /// </summary>
    /// <param name="sender">Original caller of the event</param>
    /// <param name="e">Event arguments for the call</param>
    private void ZipProgressHandler(object sender, ICSharpCode.SharpZipLib.Core.ProgressEventArgs e)
    {
      // report the progress
      ReportProgress(e.PercentComplete);

      // give the thread a chance to update the window
      Thread.Yield();

      // update form
      Application.DoEvents();
    }
  }
}
