using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Controller
{
    /// <summary>
    /// Creates plugins from their data (type and assembly, the assemblies beside the program or in
    /// its Plugins folder) and holds the loaded ones; failures are kept in <see cref="Errors"/> and
    /// <see cref="LoadErrors"/>.
    /// </summary>
    public class PluginManager : IPluginManager
    {
        // {Plugins}, where installed plugin packages go, is on the runtime's probing path.
        static PluginManager() => AppDomain.CurrentDomain.AppendPrivatePath("Plugins");

        public List<IPlugin> Plugins { get; } = new List<IPlugin>();

        public List<string> Errors { get; set; } = new List<string>();

        public List<ILoadError> LoadErrors { get; } = new List<ILoadError>();

        /// <summary>
        /// Creates the plugin and gives it the saved settings of its data; returns null and records
        /// the error when the assembly or type cannot be loaded.
        /// </summary>
        public IPlugin LoadPlugin(IPluginData pluginData)
        {
            try
            {
                var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.GetName().Name == pluginData.Assembly)
                    ?? Assembly.Load(pluginData.Assembly);
                var type = assembly.GetType(pluginData.Type)
                    ?? throw new TypeLoadException($"Type \"{pluginData.Type}\" not found in assembly \"{pluginData.Assembly}\"");
                var plugin = (IPlugin)Activator.CreateInstance(type, true);
                plugin.Enabled = pluginData.Enabled;
                plugin.Key = pluginData.Key;
                if (pluginData.Fields != null && pluginData.Fields.Count > 0) plugin.Fields = pluginData.Fields;
                if (pluginData.Any != null) plugin.Any = pluginData.Any;
                return plugin;
            }
            catch (Exception ex)
            {
                var error = $"Error loading plugin \"{pluginData.Name}\" ({pluginData.Type}, {pluginData.Assembly}): {(ex as TargetInvocationException)?.InnerException?.Message ?? ex.Message}";
                Trace.TraceError("PluginManager.LoadPlugin: {0}\r\n{1}", error, ex);
                Errors.Add(error);
                LoadErrors.Add(new LoadError(pluginData, error, ex));
                return null;
            }
        }

        /// <summary>Adds a plugin not yet held; null is ignored.</summary>
        public void Add(IPlugin plugin)
        {
            if (plugin == null || Plugins.Contains(plugin)) return;
            Plugins.Add(plugin);
        }

        public void AddRange(IEnumerable<IPlugin> loaded)
        {
            foreach (var plugin in loaded) Add(plugin);
        }

        public bool Remove(IPlugin plugin) => Plugins.Remove(plugin);

        public int RemoveRange(IEnumerable<IPlugin> toUnload) => toUnload.ToList().Count(Remove);

        public List<T> GetPlugins<T>() => Plugins.OfType<T>().ToList();

        public IPlugin GetPlugin(Guid ID) => Plugins.FirstOrDefault(x => x.ID == ID);

        public T GetPlugin<T>(Guid ID) where T : IPlugin => GetPlugin(ID) is T plugin ? plugin : default(T);

        public bool Contains(string typeName) => Plugins.Any(x => x.GetType().FullName == typeName);

        public bool Contains(Type type) => Plugins.Any(x => x.GetType() == type);

        public bool Contains(IPluginData pluginData)
            => Plugins.Any(x => x.GetType().FullName == pluginData.Type && x.GetType().Assembly.GetName().Name == pluginData.Assembly);

        public bool ContainsID(Guid ID) => Plugins.Any(x => x.ID == ID);
    }
}
