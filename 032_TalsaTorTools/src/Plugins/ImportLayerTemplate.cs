namespace TalsaTor.Tools.Plugins
{
  using PrideLix.Utility;
  using CommonUI;
  using Common;
  using Core;
  using Data;
  using Interfaces;
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using Trace = TalsaTor.Common.Trace;
  using System.IO;
  using System.Windows.Forms;
  using Properties;
  using Layer = Core.Layer;

  /// <summary>
  /// Import a layer template
  /// </summary>
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  class ImportLayerTemplate : ImportPluginBase
  {
    public override string Version { get { return "2.0.0.0"; } set { } }

    public ImportLayerTemplate()
      : base("{EE9839D5-59D8-4DA9-9DDA-3C7AFB1EE458}", "Import a layer template", "Import a layer template")
    {
      // defaults
      Priority = 700;

      // setup 
      Extensions.Add(Core.Properties.Resources.ExtLayerTemplate);
      Filter = "Layer Template File|*" + Core.Properties.Resources.ExtLayerTemplate;
      Icon = Tools.Properties.Resources.LayerImport;
    }

    /// <summary>
    /// Import with UI component
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="connection"></param>
    /// <returns></returns>
    protected override List<ILayer> ImportWithUI(IController controller, string connection)
    {
      // put it in the templates directory
      var import = controller.UIManager.DisplayMessage("Import Layer", "Import to Layer Templates?", MessageBoxIcon.Question, MessageBoxButtons.YesNo);
      // Answering No imports the file from where it is, without copying it into the templates
      // folder.
      if (import == DialogResult.Yes)
      {
        Trace.TraceInformation("ImportLayerTemplate.Import: Importing to Layers directory");

        // get the current folder
        var dir = Configuration.Current.Settings.LayerTemplateDirectory.Expand().Replace("/", "\\").TrimEnd('\\');

        // prompt
        FolderBrowserDialog browser = new FolderBrowserDialog
        {
          SelectedPath = dir,
        };

        // show the dialog
        if (browser.ShowDialog(controller.MainForm as IWin32Window) != DialogResult.OK)
          return null;

        // where to save
        var folder = browser.SelectedPath;
        // The copied file keeps its original file name inside the chosen folder.
        Trace.TraceInformation("ImportLayerTemplate.Import: selected folder: {0}", folder);

        // create the new path
        var saveTo = System.IO.Path.Combine(folder, System.IO.Path.GetFileName(connection));

        // file already exists
        if (File.Exists(saveTo))
        {
          Trace.TraceWarning("ImportLayerTemplate.Import: file exists at selected path {0}", saveTo);

          // prompt for overwrite
          if (controller.UIManager.DisplayMessage("Overwrite?", "Overwrite existing file?", MessageBoxIcon.Question, MessageBoxButtons.YesNo) == DialogResult.No)
            return null;

          // Overwriting replaces the old template file on disk; it cannot be undone.
          Trace.TraceWarning("ImportLayerTemplate.Import: over write existing file");
        }

        // copy the file to the templates folder
        File.Copy(connection, saveTo, true);

        // set new connection
        connection = saveTo;
      }

      // The connection now points at the copy when the user chose to import, so the layer is
      // loaded from the templates folder.
      return base.ImportWithUI(controller, connection);
    }

    /// <summary>
    /// Import methods
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="connection"></param>
    /// <returns></returns>
    protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
    {
      try
      {
        // A file with no layer type is treated as not a template and returns null rather than
        // throwing.
        LayerData data = Serializable<LayerData>.FromFile(connection);

        // unknown type
        if (StringHelper.IsNullOrEmpty(data.Type))
          return null;

        // load the layer, the FromTemplate field should have been set already
        ILayer layer = MapFactory.Instance.LoadLayer(data);

        return new List<ILayer>().AddItem(layer);
      }
      catch (Exception ex)
      {
        Trace.TraceError("ImportLayerTemplate.ImportInternal: Error executing plugin \"{0}\":\r\n{1}", connection, ex);
        throw;
      }
    }


  }
}
