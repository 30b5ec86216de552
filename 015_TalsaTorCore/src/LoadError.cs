/*
 * Describes a plugin or layer that failed to load, built either from plugin data or from plain
 * strings. Plugin data, when present, supplies Name, Type, Assembly and Description. Enabled
 * mirrors the plugin's flag, writes changes back to it and raises PropertyChanged so bound views
 * update.
 */
using System;
using System.ComponentModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>A plugin or layer that could not be loaded, with the reason.</summary>
    public class LoadError : ILoadError
    {
        private bool m_enabled;

        public LoadError(IPluginData pluginData, string error, Exception exception = null)
        {
            PluginData = pluginData;
            Error = error;
            Exception = exception;
            // Without plugin data, Enabled starts as false.
            m_enabled = pluginData?.Enabled ?? false;
        }

        public LoadError(string name, string type, string assembly, string error, Exception exception = null)
        {
            Name = name;
            Type = type;
            Assembly = assembly;
            Error = error;
            Exception = exception;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IPluginData PluginData { get; }
        public string Error { get; }
        public Exception Exception { get; }
        /// <summary>
        /// A value from PluginData wins; the private field is used when PluginData, or its value,
        /// is null.
        /// </summary>
        public string Name { get => PluginData?.Name ?? m_name; private set => m_name = value; }
        public string Description => PluginData?.Description;
        public string Type { get => PluginData?.Type ?? m_type; private set => m_type = value; }
        public string Assembly { get => PluginData?.Assembly ?? m_assembly; private set => m_assembly = value; }
        private string m_name, m_type, m_assembly;

        /// <summary>Whether the plugin stays enabled; writes through to the plugin data.</summary>
        public bool Enabled
        {
            get => m_enabled;
            set
            {
                m_enabled = value;
                // Errors built from strings have no plugin data, so only the local flag and the
                // event change. The event fires even when the value is unchanged.
                if (PluginData != null) PluginData.Enabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Enabled)));
            }
        }

        /// <summary>
        /// Formats as "Name (Type, Assembly): Error", and null parts show as empty.
        /// </summary>
        public override string ToString() => $"{Name} ({Type}, {Assembly}): {Error}";
    }
}
