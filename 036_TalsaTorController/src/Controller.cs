using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using PrideLix.EventBroker;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;

namespace TalsaTor.Controller
{
    /// <summary>
    /// The application's controller: runs commands, holds the maps, plugins and styles, wires
    /// objects to the event broker and reaches the user through the UI manager.
    /// </summary>
    public class Controller : IController
    {
        private readonly Broker m_broker;
        private readonly PluginManager m_pluginManager = new PluginManager();
        private readonly MapCollection m_maps = new MapCollection();

        /// <summary>
        /// Creates the controller of the main window; the UI manager and main window may be null
        /// where no window is shown. Without a broker the controller makes its own.
        /// </summary>
        public Controller(IMainForm mainForm, IUIManager uiManager, Broker broker = null)
        {
            MainForm = mainForm;
            UIManager = uiManager;
            m_broker = broker ?? new Broker();
            Register(m_maps);
            Register(this);
        }

        #region Application

        public IMainForm MainForm { get; }

        public IUIManager UIManager { get; }

        private static Assembly Application => Assembly.GetEntryAssembly() ?? typeof(Controller).Assembly;

        private static T GetAttribute<T>() where T : Attribute => Application.GetCustomAttribute<T>();

        public string Name => GetAttribute<AssemblyProductAttribute>()?.Product ?? Application.GetName().Name;

        public string Version => Application.GetName().Version.ToString();

        public string Config => GetAttribute<AssemblyConfigurationAttribute>()?.Configuration;

        public string Copyright => GetAttribute<AssemblyCopyrightAttribute>()?.Copyright;

        public string Description => GetAttribute<AssemblyDescriptionAttribute>()?.Description;

        public bool RestartScheduled { get; private set; }

        #endregion

        #region Plugins, maps and styles

        public IPluginManager PluginManager => m_pluginManager;

        public List<IPlugin> Plugins => m_pluginManager.Plugins;

        public IMapCollection Maps => m_maps;

        /// <summary>The shared style library, loaded (or seeded) when first used.</summary>
        public IStyleManager StyleManager => StyleLibrary.Instance;

        /// <summary>The active map, or a new one (named <paramref name="mapName"/> when given).</summary>
        public IMap GetActiveOrCreateMap(string mapName = "")
            => Maps.Active ?? Execute(new CreateMap(mapName.IsNullOrEmpty() ? null : mapName));

        public T GetLayer<T>(Guid id) where T : class, ILayer
            => Maps.Select(x => x.Layers[id]).OfType<T>().FirstOrDefault();

        #endregion

        #region Windows

        public IMapForm ShowMap(IMap map) => UIManager?.ShowMap(map);

        /// <summary>A window that is itself a form opens as it is; any other control opens in a window made around it.</summary>
        public IForm OpenWindow(IControl form) => form is IForm window ? UIManager?.OpenWindow(window) : UIManager?.OpenWindow(form);

        public IForm OpenWindow(IControl form, DockAreas dockAreas) => UIManager?.OpenWindow(form, dockAreas, DockState.Document);

        public IForm OpenWindow(IControl form, DockState dockState) => UIManager?.OpenWindow(form, dockState);

        public IForm OpenWindow(IControl control, DockAreas dockAreas, DockState dockState, Icon icon = null)
            => UIManager?.OpenWindow(control, dockAreas, dockState, icon);

        public IForm CreateWindow(IControl form) => UIManager?.CreateWindow(form);

        public IForm CreateWindow(IControl form, DockAreas dockAreas) => UIManager?.CreateWindow(form, dockAreas, DockState.Document);

        public IForm CreateWindow(IControl form, DockState dockState) => UIManager?.CreateWindow(form, dockState);

        public IForm CreateWindow(IControl control, DockAreas dockAreas, DockState dockState, Icon icon = null)
            => UIManager?.CreateWindow(control, dockAreas, dockState, icon);

        public void HelpRequested(object sender, string text) => UIManager?.HelpRequested(sender, text);

        #endregion

        #region Events and commands

        /// <summary>Wires the object's event publications and subscriptions to the broker.</summary>
        public void Register(object obj) => m_broker.Register(obj);

        public void Unregister(object obj) => m_broker.Unregister(obj);

        /// <summary>
        /// Runs the command, registered with the broker while it runs so that its events are
        /// published.
        /// </summary>
        public T Execute<T>(ICommand<T> command)
        {
            Register(command);
            try
            {
                return command.Execute(this);
            }
            finally
            {
                Unregister(command);
            }
        }

        /// <summary>
        /// Once the plugins are loaded, starts every startup action and, on the first run, runs the
        /// first-time actions.
        /// </summary>
        [EventSubscription("event:Application/PluginsLoaded", HandlerStrategy.Publisher)]
        public void HandlePluginsLoaded(object sender, EventArgs e)
        {
            foreach (var action in m_pluginManager.GetPlugins<IStartupAction>())
                Run(action, x => x.Starting());

            if (Configuration.Current.IsFirstTime)
                foreach (var action in m_pluginManager.GetPlugins<IFirstTimeAction>())
                    Run(action, x => x.Execute());
        }

        /// <summary>Tells the startup actions that the application is ending.</summary>
        [EventSubscription("event:Application/Ending", HandlerStrategy.Publisher)]
        public void HandleApplicationEnding(object sender, EventArgs e)
        {
            foreach (var action in m_pluginManager.GetPlugins<IStartupAction>())
                Run(action, x => x.Exiting());
        }

        /// <summary>A failing action is logged and does not stop the others.</summary>
        private static void Run<T>(T action, Action<T> run) where T : IActionHandler
        {
            try
            {
                run(action);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Controller: Error in action \"{0}\":\r\n{1}", action.Name, ex);
            }
        }

        #endregion

        #region Exit

        /// <summary>Closes the main window; true when it closed (or there is none).</summary>
        public bool Exit()
        {
            if (MainForm == null || MainForm.IsDisposed) return true;
            MainForm.InvokeIfRequired(x => x.Close());
            return MainForm.IsDisposed;
        }

        /// <summary>Asks for a restart, which the application performs when it is next idle.</summary>
        public void Restart() => RestartScheduled = true;

        #endregion
    }
}
