using System;
using System.Collections.Generic;
using System.Drawing;
using TalsaTor.Geographic;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// The MVC controller for the RTK architecture.
  /// insures all events travel through it.
  /// </summary>
  public interface IController
  {
    /// <summary>
    /// The main form of the application.
    /// </summary>
    IMainForm MainForm { get; }

    /// <summary>
    /// The Name of the Application
    /// </summary>
    string     Name { get; }

    /// <summary>
    /// Version of the application
    /// </summary>
    string     Version { get; }

    /// <summary>
    /// The Configuration ID, debug, release etc.
    /// </summary>
    string Config { get; }

    /// <summary>
    /// Application metadata, exposed alongside Name and Version.
    /// </summary>
    string Copyright { get; }

    string Description { get; }

    /// <summary>
    /// True once a restart has been requested.
    /// </summary>
    bool RestartScheduled { get; }
    
    /// <summary>
    /// Manages all the plugins, factory and loading.
    /// </summary>
    IPluginManager     PluginManager { get; }

    /// <summary>
    /// List of all the plugins avaialble.
    /// </summary>
    List<IPlugin>      Plugins { get; }

    /// <summary>
    /// All the maps loaded.
    /// </summary>
    IMapCollection     Maps { get; }

    /// <summary>
    /// The current map.
    /// </summary>
    IMap GetActiveOrCreateMap(string mapName = "");

    /// <summary>
    /// Shows the map in its own MapForm.
    /// </summary>
    IMapForm           ShowMap(IMap map);

    /// <summary>
    /// Gets the layer from the controller.
    /// </summary>
    T GetLayer<T>(System.Guid id) where T : class, ILayer;

    /// <summary>
    /// Provides access to the Controllers GUI Manager.
    /// </summary>
    IUIManager         UIManager { get; }

    /// <summary>
    /// Opens a form, adding it to th GUI manager)
    /// </summary>
    IForm              OpenWindow(IControl form);
    /// <summary>
    /// The overloads differ only in which docking options are passed.
    /// </summary>
    IForm              OpenWindow(IControl form, DockAreas dockAreas);
    IForm              OpenWindow(IControl form, DockState dockState);
    /// <summary>
    /// A null icon is allowed.
    /// </summary>
    IForm              OpenWindow(IControl control, DockAreas dockAreas, DockState dockState, Icon icon = null);

    /// <summary>
    /// Opens a from, but does not add it to the GUI manager.
    /// </summary>
    IForm              CreateWindow(IControl form);
    /// <summary>
    /// Same as OpenWindow, but the window is not tracked by the UI manager.
    /// </summary>
    IForm              CreateWindow(IControl form, DockAreas dockAreas);
    IForm              CreateWindow(IControl form, DockState dockState);
    IForm              CreateWindow(IControl control, DockAreas dockAreas, DockState dockState, Icon icon = null);


    /// <summary>
    /// The STyleManager.
    /// </summary>
    IStyleManager      StyleManager { get; }

    /// <summary>
    /// Register a plugged in class for various event types.
    /// </summary>
    void               Register(object obj);

    /// <summary>
    /// Unregister a plugged in class for the varous event types.
    /// </summary>
    /// <param name="obj"></param>
    void               Unregister(object obj);

    /// <summary>
    /// Executes an ICommand<T>.
    /// </summary>
    /// <param name="command"></param>
    T Execute<T>(ICommand<T> command);

    /// <summary>
    /// To be called when help is to be shown.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="text"></param>
    void HelpRequested(object sender, string text);

    /// <summary>
    /// Returns whether the application proceeded to exit.
    /// </summary>
    bool Exit();

    void Restart();

  }
}
