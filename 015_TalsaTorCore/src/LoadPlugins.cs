/*
 * Loads every enabled plugin description in ascending Priority order, then registers each plugin
 * the controller holds and drops those whose registration fails. Execute raises PluginsLoading
 * before loading begins and PluginsLoaded after failed plugins are removed. While loading and
 * registering, it sets ExceptionManager.Throw to true and then restores the previous value. The
 * debug-only timers measure the whole load when a debugger is attached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// This class loads plugins into the application.  It registers them as
    /// they are created.
    /// 
    /// It also initliazes them for communicaton with each other.
    /// </summary>
    public class LoadPlugins : Command<List<IPlugin>>
    {
        #region attributes

        readonly PluginDataCollection m_pluginData;

        #endregion

        #region constructors

        public LoadPlugins(PluginDataCollection pluginData)
        {
            m_pluginData = pluginData;
        }

        #endregion
        [PrideLix.EventBroker.EventPublication("event:Application/PluginsLoading")]
        public event EventHandler PluginsLoading;
        [PrideLix.EventBroker.EventPublication("event:Application/PluginsLoaded")]
        public event EventHandler PluginsLoaded;
        public override List<IPlugin> Execute(IController controller)
        {
            PluginsLoading?.Invoke(this, EventArgs.Empty);

            // The query is lazy: Load enumerates it, and the Count passed to the timer enumerates
            // it again.
            var toLoad = m_pluginData.OrderBy(x => x.Priority).Where(x => x.Enabled);

            var oldThrow = ExceptionManager.Throw;
            ExceptionManager.Throw = true;

            using (new ActivityTracerScope("Loading Plugins"))
            {
                StartTimer();
                Load(controller, toLoad);
                EndTimer(toLoad.Count());
                var noRegister = new List<IPlugin>();
                // This walks all plugins in the controller, not only those just loaded, so plugins
                // present before this command are passed to RegisterPlugin too.
                foreach (var plugin in controller.Plugins)
                {
                    if (!LoadPlugin.RegisterPlugin(controller, plugin))
                    {
                        noRegister.Add(plugin);
                    }
                }
                controller.PluginManager.RemoveRange(noRegister);
                ExceptionManager.Throw = oldThrow;
                PluginsLoaded?.Invoke(this, EventArgs.Empty);
                return controller.Plugins.OfType<IPlugin>().ToList();
            }
        }
        static void Load(IController controller, IEnumerable<PluginData> toLoad)
        {
            try
            {
                // One try wraps the whole loop, so an exception from any item ends loading of the
                // remaining items. Plugins already added stay in the plugin manager.
                foreach (var item in toLoad)
                {
                    controller.PluginManager.Add(LoadPlugin.Load(item, controller));
                }
            }
            catch (Exception x)
            {
                Trace.TraceError("LoadPlugins.Load: \r\n{0}", x);
            }
        }

        #region timer
        [Conditional("DEBUG")]
        void StartTimer()
        {
            if (Debugger.IsAttached)
                Singleton<TimeEvent>.Instance.Start("LOAD_PLUGINS");
        }
        [Conditional("DEBUG")]
        void EndTimer(int count)
        {
            if (!Debugger.IsAttached)
                return;
            var t = Singleton<TimeEvent>.Instance.Stop("LOAD_PLUGINS");
            // For example, 600 ms over 12 plugins reports 50 ms each. With a count of zero, the
            // float division gives infinity or NaN instead of throwing.
            float per = (float)t / (float)count;
            Trace.TraceInformation("******* LoadPlugins.LoadPlugins:loaded {0} plugins in {1} ms ({2} ms per plugin)", count, t, per);
            Trace.TraceInformation("******* Report\r\n{0})", Singleton<TimeEvent>.Instance.Report());
        }
        #endregion
    }
}
