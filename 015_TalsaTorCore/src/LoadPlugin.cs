using System;
using System.Diagnostics;
using TalsaTor.Common;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class LoadPlugin : Command<IPlugin>
    {
        #region attributes

        readonly IPluginData m_pluginData;

        #endregion

        #region constructors

        public LoadPlugin(IPluginData pluginData)
        {
            m_pluginData = pluginData ?? throw new ArgumentNullException(nameof(pluginData));
        }

        #endregion
        /// <summary>
        /// Loads, adds and registers one plugin; returns null when loading fails.
        /// </summary>
        public override IPlugin Execute(IController controller)
        {
            var plugin = Load(m_pluginData as PluginData, controller);
            if (plugin == null)
            {
                return null;
            }
            controller.PluginManager.Add(plugin);
            // When registration fails, SetController is called once more outside the try, so an
            // exception it throws reaches the caller.
            if (!RegisterPlugin(controller, plugin))
            {
                plugin.SetController(controller);
            }
            return plugin;
        }
        /// <summary>
        /// These calls disappear from builds without DEBUG and do nothing unless a debugger is
        /// attached.
        /// </summary>
        [Conditional("DEBUG")]
        static void StartTimer(string name)
        {
            if (Debugger.IsAttached)
                Singleton<TimeEvent>.Instance.Start(name);
        }
        [Conditional("DEBUG")]
        static void EndTimer(string name)
        {
            if (!Debugger.IsAttached)
                return;
            var t = Singleton<TimeEvent>.Instance.Stop(name);
            Trace.TraceVerbose($"{name} {t} ms");
        }
        /// <summary>
        /// Loads a plugin in the appDomain
        /// </summary>
        /// <remarks>
        /// This static method is used in the LoadPlugins class so that
        /// plugins can be loaded in various ways and see command.
        /// </remarks>
        /// <param name="pluginData">The plugin to load.</param>
        /// <param name="controller">reference to the controller object</param>
        /// <returns></returns>
        internal static IPlugin Load(PluginData pluginData, IController controller)
        {
            if (pluginData == null)
            {
                Trace.TraceWarning("LoadPlugin.LoadPlugin: pluginData is null");
                return null;
            }
            StartTimer(pluginData.ToString());
            var plugin = controller.PluginManager.LoadPlugin(pluginData);
            if (plugin == null)
            {
                Trace.TraceError("LoadPlugin.LoadPlugin: failed to load {0}", pluginData.Name);
                return null;
            }
            // update the plugin data from the plugin...just in case it is
            // set in code and not in data, or they differ
            pluginData.ID = plugin.ID;
            pluginData.Description = plugin.Description;
            pluginData.PrioritySpecified = plugin.Priority.HasValue;
            // Priority falls back to the default, and PrioritySpecified records whether the plugin
            // set one.
            pluginData.Priority = plugin.Priority ?? PluginData.DefaultPriority;
            pluginData.Plugin = plugin;

            EndTimer(pluginData.ToString());
            return plugin;
        }

        /// <summary>
        /// Initializes an instance of a plugin.  This is separate from load so that
        /// all plugins have been loaded and registered.
        /// </summary>
        /// <remarks>
        /// The command object uses this methods after loading plugins with load plugin.
        /// </remarks>
        /// <param name="controller"></param>
        /// <param name="plugin">the plugin to register</param>
        /// <returns>true if initialized successfuly</returns>
        internal static bool RegisterPlugin(IController controller, IPlugin plugin)
        {
            try
            {
                // Register comes before SetController, so a plugin that is being set up can
                // already be found through the controller.
                controller.Register(plugin);
                return plugin.SetController(controller);
            }
            catch (Exception x)
            {
                Trace.TraceError("LoadPlugins.RegisterPlugin: Error initializing {0}\r\n{1}", plugin, x);
                return false;
            }
        }

    }
}
