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
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using Properties;

  /// <summary>
  /// Export a layer template
  /// </summary>
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  class ExportLayerTemplate : ExportPluginBase
  {
    /// <summary>
    /// Remembers the folder of the last export for this session so the next dialog opens there
    /// instead of the template directory.
    /// </summary>
    string m_lastPath = string.Empty;

    public override string Version { get { return "2.0.0.0"; } set { } }

    public ExportLayerTemplate()
      : base("{3CC865F1-45F9-45EB-9AB8-62487F5F512F}", "Export layer template", "Export a layer as a template")
    {
      // defaults
      Priority = 700;

      // setup 
      Filter = "Layer Template File|*" + Core.Properties.Resources.ExtLayerTemplate;
      Extensions.Add(Core.Properties.Resources.ExtLayerTemplate);
      Icon = Tools.Properties.Resources.LayerExport;
    }

    private string GetLayerName(IController controller)
    {
      var map = controller.Maps.Active;

      if (map == null)
        return "New Template";

      var layer = map.Layers.Active;

      if (layer == null)
        return "New Template";

      return StringHelper.IsNullOrEmpty(layer.Name) ? "New Template" : layer.Name;
    }

    /// <summary>
    /// Prompt for the connection
    /// </summary>
    /// <returns></returns>
    protected override bool ExportPromptForConnection()
    {
      // create the save dialog
      SaveFileDialog dialog = new SaveFileDialog
      {
        DefaultExt = Core.Properties.Resources.ExtLayerTemplate,
        Filter = Filter,
        Title = Description,
        RestoreDirectory = true,
        FileName = this.GetLayerName(base.Controller),  // set the name of the layer
      };

      // get the current folder
      string dir = Configuration.Current.Settings.LayerTemplateDirectory;
      // The configured directory is normalised to backslashes with no trailing separator before
      // being used as the dialog's start folder.
      dialog.InitialDirectory = !StringHelper.IsNullOrEmpty(m_lastPath) ? m_lastPath : dir.Expand().Replace("/", "\\").TrimEnd('\\');

      // show the dialog
      if (dialog.ShowDialog(Controller.MainForm as IWin32Window) != DialogResult.OK)
        return false;

      // save the path
      m_lastPath = Path.GetDirectoryName(dialog.FileName);

      // The layers given to Export are passed on; null leaves the layer selection to the base class.
      return Export(Controller, dialog.FileName, m_promptLayers);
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
        // Only the first layer is exported; any other layers in the list are ignored.
        if ((layers == null) || (layers.Count == 0))
          throw new ExportException("No layers selected for export");

        var layer = layers?.FirstOrDefault();
        if (layer == null)
          throw new ExportException("No layers selected for export");

        // The export path is set on the layer before LayerData is built so the serialised data and
        // the live layer agree, and it is then removed from both so it does not remain in the
        // template.
        layer.Fields.Set("LayerTemplateExportPath", connection);

        // remove these to save 
        layer.Fields.Remove("FromTemplate");
        // Source is removed from the live layer itself, not only from the template data.
        layer.Fields.Remove("Source");

        // An empty ID keeps the template from carrying the exported layer's identity, so each
        // import gets its own.
        LayerData data = new LayerData(layer) { ID = Guid.Empty };

        // the stored files field might not have been removed if the file was not open
        // when the data was serialized
        layer.Fields.Remove("LayerTemplateExportPath");
        data.Fields.Remove("LayerTemplateExportPath");

        // save layer properties
        data.ToFile(connection);

        return true;
      }
      catch (System.Exception ex)
      {
        Trace.TraceError("ExportLayerTemplate.ExportInternal: Error \r\n{0}", ex);
        throw;
      }
    }
  }
}
