namespace TalsaTor.Tools.Plugins
{
  using PrideLix.EventBroker;
  using PrideLix.Utility;
  using Core;
  using Data;
  using Interfaces;
  using Interfaces.Actions;
  using PluginLib;
  using System.Diagnostics;
  using Trace = TalsaTor.Common.Trace;
  using System.IO;
  using System.Linq;
  using Forms = Tools.Forms;

  /// <summary>
  /// Plugin to open the default map with the program
  /// </summary>
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  public class DefaultMap : PluginBase, IActionHandler
  {
    /// <summary>
    /// The key to the field set that defines the default map
    /// </summary>
    private const string DEFAULT_MAP = "DefaultMap";
    /// <summary>
    /// Key under which the current view extents are written into the default map file when the
    /// program exits.
    /// </summary>
    private const string VIEWPORT = "Viewport";

    /// <summary>
    /// Priority is 909, the highest of these plugins, and a user's last file is not reopened unless
    /// configured.
    /// </summary>
    public DefaultMap()
      : base("{44DE0069-9FD0-4E01-A63F-05316F3DC218}", "Default Map Plugin", "Opens the program's default map")
    {
      Priority = 909;

      // defaults
      LastFile = false;

      // supports configuration
      HasConfiguration = true;
    }

    #region Event handlers

    /// <summary>
    /// Event to subscribe to for program startup
    /// </summary>
    /// <param name="sender">The object generating the event</param>
    /// <param name="e">The arguments for the event</param>
    [EventSubscription("event:Application/Started", HandlerStrategy.UserInterface)]
    public void Started(object sender, System.EventArgs e)
    {
      // An already open map, such as one opened from the command line or a link, takes precedence
      // over both the last file and the default map.
      if (Controller.Maps.Count > 0)
      {
        Trace.TraceInformation("DefaultMap.Started: map already open, no default map required");
        return;
      }

      // When the last file opens it replaces the default map entirely; if it fails, startup falls
      // through to the default map.
      if (LastFile)
        if (LoadLastFile(LastFileName))
          return;

      string file = Configuration.Current.Settings.DefaultMap.Expand();

      if (StringHelper.IsNullOrEmpty(file))
      {
        Trace.TraceInformation("DefaultMap.Started: The default map template is null or empty; no file will be opened");
        return;
      }

      if (!File.Exists(file))
      {
        Trace.TraceWarning("DefaultMap.Started: Default template \"{0}\" does not exist", file);
        return;
      }

      Trace.TraceVerbose("DefaultMap.Started: Opening default template \"{0}\"", file);

      IMap map = Controller.Execute<IMap>(new OpenMap(file));

      if (map == null)
      {
        Trace.TraceWarning("DefaultMap.Started: Default template \"{0}\" failed to load", file);
        return;
      }
      
      // The marker lets MapOpened close this map when another one loads, and lets Ending find it
      // to save the view.
      map.Fields.Set(DEFAULT_MAP, true);

      Trace.TraceVerbose("DefaultMap.Started: Default template opened \"{0}\"", file);
    }

    /// <summary>
    /// Handle the program closing 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    [EventSubscription("event:Application/Ending", HandlerStrategy.UserInterface)]
    public void Ending(object sender, System.EventArgs args)
    {
      // Exceptions are only logged here so that shutdown is never interrupted by a failure to
      // update the default map file.
      try
      {
        // make sure we have a controller
        if (Controller == null)
        {
          Trace.TraceWarning("DefaultMap.Exiting: Controller is null");
          return;
        }

        // find a default map
        var map = Controller.Maps.FirstOrDefault(x => IsDefault(x));

        // no default map
        if (map == null)
        {
          Trace.TraceVerbose("DefaultMap.Exiting: map is null");
          return;
        }

        // find the default map file
        string file = Configuration.Current.Settings.DefaultMap.Expand();

        // no file
        if (StringHelper.IsNullOrEmpty(file))
        {
          Trace.TraceInformation("DefaultMap.Exiting: The default map template is null or empty; no file will be opened");
          return;
        }

        Trace.TraceVerbose("DefaultMap.Exiting: Saving default template \"{0}\"", file);

        // does not exist
        if (!File.Exists(file))
        {
          Trace.TraceWarning("DefaultMap.Exiting: Default template \"{0}\" does not exist", file);
          return;
        }

        // open the file
        var mapData = Serializable<MapData>.FromFile(file);

        // failed to open
        if (mapData == null)
        {
          Trace.TraceWarning("DefaultMap.Exiting: Error saving default template \"{0}\"", file);
          return;
        }

        // get the window to check position
        var window = Controller.UIManager.FindWindow(map);

        // no window
        if (window == null)
        {
          Trace.TraceWarning("DefaultMap.Exiting: Could not find the window view");
          return;
        }
        // The view is written to the file on disk, not to the open map, so the open map's unsaved
        // edits are never saved by this handler.
        mapData.Fields.Set(VIEWPORT, window.Viewport.Extents);

        // update the map data
        mapData.ToFile(file);
      }
      catch (System.Exception ex)
      {
        Trace.TraceError("DefaultMap.Exiting: Error opening default template to update current position:\r\n{0}", ex);
      }
    }

    /// <summary>
    /// If another map is openned replace this one
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [EventSubscription("event:Map/Loaded", HandlerStrategy.UserInterface)]
    public void MapOpened(object sender, MapEventArgs e)
    {
      // find the default map
      var map = Controller.Maps.FirstOrDefault(x => x.Fields.Contains(DEFAULT_MAP));

      // no map, or the map has been changed
      if (map == null || map.IsDirty)
        return;

      // close this map because another one has been opened
      Controller.Execute<bool>(new CloseMap(map));
    }

    /// <summary>
    /// Remove any plugin specific fields  
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [EventSubscription("event:Map/Saving", HandlerStrategy.UserInterface)]
    public void MapSaving(object sender, MapEventArgs e)
    {
      // no map
      if (e == null || e.Map == null)
        return;

      // get the map
      var map = e.Map;

      // remove this field so when we open it agian it does not set the path to open again
      map.Fields.Remove("FromTemplate");

      // remove template fields from the layers
      foreach (var layer in map.Layers)
        layer.Fields?.Remove("FromTemplate");

      // The default marker is dropped before saving so a map saved by the user is not treated as
      // the default map when reopened.
      map.Fields?.Remove(DEFAULT_MAP);
    }

    /// <summary>
    /// Saving last file
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    [EventSubscription("event:File/Opened", HandlerStrategy.UserInterface)]
    [EventSubscription("event:File/Saved", HandlerStrategy.UserInterface)]
    public void FileSaved(object sender, StringEventArgs args)
    {
      // Opened and saved files are both recorded, so the last file is whichever map was most
      // recently opened or saved.
      if (args == null)
        return;

      if (LastFile)
        LastFileName = args.String;
    }
    #endregion

    #region Configuration options

    /// <summary>
    /// If true open the last save file
    /// </summary>
    internal bool LastFile { get { return Fields.Get(false, nameof(LastFile)); } set { Fields.Set(value, nameof(LastFile)); } }

    /// <summary>
    /// Gets or sets the last file name
    /// </summary>
    internal string LastFileName { get { return Fields.Get<string>(nameof(LastFileName)); } set { Fields.Set(nameof(LastFileName), value); } }
    #endregion

    #region Plugin overrides

    /// <summary>
    /// Get config form
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public override bool Configure(System.Windows.Forms.IWin32Window parent)
    {
      // show the configuration form
      return (Controller.UIManager.ShowDialog(new Forms.DefaultMapConfigForm(this)) == System.Windows.Forms.DialogResult.OK);
    }
    #endregion

    /// <summary>
    /// Load the last map
    /// </summary>
    /// <param name="lastFileName"></param>
    /// <returns></returns>
    private bool LoadLastFile(string lastFileName)
    {
      // no file name
      if (StringHelper.IsNullOrEmpty(lastFileName))
      {
        Trace.TraceWarning("DefaultMap.LoadLastFile: File name is null");
        return false;
      }

      Trace.TraceVerbose("DefaultMap.LoadLastFile: Opening last file \"{0}\"", lastFileName);

      if (!File.Exists(lastFileName))
      {
        Trace.TraceWarning("DefaultMap.LoadLastFile: File \"{0}\" does not exist", lastFileName);
        return false;
      }

      IMap map = Controller.Execute<IMap>(new OpenMap(lastFileName));

      if (map == null)
      {
        Trace.TraceWarning("DefaultMap.LoadLastFile: Last file \"{0}\" failed to load", lastFileName);
        return false;
      }

      Trace.TraceVerbose("DefaultMap.LoadLastFile: Last file opened \"{0}\"", lastFileName);

      return true;
    }

    /// <summary>
    /// Gets the default map field from a map
    /// </summary>
    /// <param name="map"></param>
    /// <returns></returns>
    private bool IsDefault(IMap map) => map.Fields.Get(DEFAULT_MAP, false);
  }
}
