namespace TalsaTor.Tools.Plugins
{
  using Core;
  using PrideLix.Utility;
  using Data;
  using Interfaces;
  using Interfaces.Plugin;
  using PluginLib;
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Windows.Forms;
  using Microsoft.Win32;
  using Common;
  using Geographic;

  /// <summary>
  /// Handles geo: URIs by moving the map to the given position
  /// </summary>
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  public class GeoURIHandler : PluginBase, IProtocolHandler
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public GeoURIHandler()
      : base("{51E58D39-80D3-4429-87BB-01AFF2D6031F}", "GeoURI Handler")
    {
      // defaults
      Priority = 800;
    }

    /// <summary>
    /// Registers protocol handlers
    /// </summary>
    /// <param name="controller">The controller</param>
    /// <returns>True is registered correctly otherwise false</returns>
    public override bool SetController(IController controller)
    {
      // let the base do the set controller
      base.SetController(controller);

      // attempt to register current user
      return Helpers.RegisterProtocolHandler("geo", Path.GetFileName(Application.ExecutablePath), "URL:GeoURI", Application.ExecutablePath, "", Registry.CurrentUser);
    }

    /// <summary>
    /// Gets the protocol the handler is looking for i.e. geo:, gbr:
    /// </summary>
    public string Protocol => "geo:";

    /// <summary>
    /// Executes the URI 
    /// </summary>
    /// <param name="argument">String to parse</param>
    /// <returns>True if executed with out error</returns>
    public bool Handle(string argument)
    {
      try
      {
        // check if there is a map open
        IMap map = Controller.Maps.Active;

        // if no map is open open the default
        if (map == null)
          map = Controller.Execute<IMap>(new OpenMap(Configuration.Current.Settings.DefaultMap.Expand()));

        // find the map's window
        IMapForm window = Controller.UIManager.FindWindow(map);

        if (window == null)
          return false;

        // Only the text before the first ';' is parsed as a position; anything after it is
        // ignored.
        string[] list = argument.Replace(Protocol, "").Split(';');

        // try to parse the position
        GeographicCoordinate position;
        // If the map could not be opened, FindWindow gets a null map; any exception is caught
        // below and shown to the user.
        if (!GeographicCoordinate.TryParse(list[0], out position))
        {
          Controller.UIManager.DisplayError("Error parsing coordinates: {0}", argument);
          return false;
        }

        // The view moves to the position and the scale is left unchanged.
        window.Navigator.NavigateTo(position);

        return true;
      }
      catch (Exception ex)
      {
        Controller.UIManager.DisplayError(ex, "Error handling GeoURI protocol:\r\n {0}", argument);
        return false;
      }
    }
  }
}
