namespace TalsaTor.Tools.Plugins
{
  using Interfaces;
  using Interfaces.Actions;
  using PluginLib;
  using System.Diagnostics;

  /// <summary>
  /// The basic build in command line handler
  /// </summary>
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  public class DefaultUrlHandler : PluginBase, IUrlHandler
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public DefaultUrlHandler()
      : base("{B60A5D7A-6C4F-4E0A-BAD6-B0E22E6ADBE4}", "Default Url Handler", "Handles URLs by opening them in the system browser")
    {
      // Process.Start passes the URL to the shell, which opens it with the program registered for
      // its scheme; a null process counts as not handled.
      Priority = 800;
    }

    /// <summary>
    /// Opens the system default web browser to display the URL
    /// </summary>
    /// <param name="url">Thr URL as a string</param>
    /// <returns>True if handled</returns>
    public bool Handle(string url) => Process.Start(url) != null;
  }
}
