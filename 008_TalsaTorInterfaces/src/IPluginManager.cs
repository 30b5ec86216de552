/*
 * Plugin registry contract. It offers lookups by generic type or Guid, loading from IPluginData,
 * adding and removing plugins, and membership tests by type name, Type, descriptor or ID, along
 * with error lists. GetPlugins<T> has no constraint, so T may be any type, while GetPlugin<T>
 * requires an IPlugin type.
 */
using System;
using System.Collections.Generic;

namespace TalsaTor.Interfaces
{
    public interface IPluginManager
    {
        List<T> GetPlugins<T>();
        T GetPlugin<T>(Guid ID) where T:IPlugin;
        IPlugin GetPlugin(Guid ID);

        List<IPlugin> Plugins { get; }
        List<string> Errors { get; set; }

        IPlugin LoadPlugin(IPluginData pluginType);

        void Add(IPlugin plugin);
        bool Remove(IPlugin plugin);
        /// <summary>
        /// Returns an int, which callers can compare with the number of plugins they passed in.
        /// </summary>
        int RemoveRange(IEnumerable<IPlugin> toUnload);
        bool Contains(string typeName);
        bool Contains(Type type);
        bool Contains(IPluginData pluginData);

        bool ContainsID(Guid ID);

        List<ILoadError> LoadErrors { get; }

        void AddRange(IEnumerable<IPlugin> loaded);
    }
}
