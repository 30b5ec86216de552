using System.Diagnostics;
using System.Drawing;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using Properties = TalsaTor.Controls.Properties;
using System;

namespace TalsaTor.Controls.ViewModels
{
    /// <summary>
    /// Provides a way to view plugins including those that have been downloaded but not loaded.
    /// </summary>
    [DebuggerDisplay("Name={Name} Enabled={Enabled} ({Assembly}, {Type})")]
    public class PluginConfigurationView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginConfigurationView"/> class.
        /// </summary>
        /// <param name="plugin">The plugin.</param>
        public PluginConfigurationView(IPlugin plugin = null)
        {
            // Name, Type, Assembly and Enabled read PluginData whenever Plugin is null, so at
            // least one of the two must be set before they are read.
            this.Plugin = plugin;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginConfigurationView"/> class.
        /// </summary>
        /// <param name="plugin">The plugin.</param>
        /// <param name="pluginData">The plugin data.</param>
        public PluginConfigurationView(IPlugin plugin, PluginData pluginData)
        {
            this.Plugin = plugin;
            this.PluginData = pluginData;
        }

        /// <summary>
        /// Gets or sets the plugin.
        /// </summary>
        /// <value>The plugin.</value>
        public IPlugin Plugin { get; set; }
        /// <summary>
        /// Gets or sets the plugin data.
        /// </summary>
        /// <value>The plugin data.</value>
        public PluginData PluginData { get; set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get { return (Plugin == null ? PluginData.Name : Plugin.Name); } }
        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get { return (Plugin == null ? PluginData.Type : Plugin.Type); } }
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description => Plugin?.Description;
        /// <summary>
        /// Gets the assembly.
        /// </summary>
        /// <value>The assembly.</value>
        public string Assembly { get { return (Plugin == null ? PluginData.Assembly : Plugin.Assembly); } }
        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version => Plugin?.Version;
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PluginConfigurationView"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            // An instanced plugin wins over the stored data when reading.
            get { return (Plugin == null ? PluginData.Enabled : Plugin.Enabled); }
            set
            {
                // Both are written so the stored setting and any loaded instance stay in
                // agreement. Either may be null.
                if (PluginData != null)
                    PluginData.Enabled = value;
                if (Plugin != null)
                    Plugin.Enabled = value;
            }
        }
        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>The icon.</value>
        public Icon Icon { get { return (Plugin == null ? Properties.Resources.Extension : Plugin.Icon); } }

        /// <summary>
        /// Gets a value indicating whether this <see cref="PluginConfigurationView"/> is loaded.
        /// </summary>
        /// <value><c>true</c> if loaded; otherwise, <c>false</c>.</value>
        public bool Loaded { get { return (Plugin != null); } }
        /// <summary>
        /// Gets the information.
        /// </summary>
        /// <value>The information.</value>
        public string Info { get { return (Plugin == null ? string.Empty : Plugin.Info); } }
        
        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>The priority.</value>
        public int? Priority
        {
            get
            {
                // the Plugindata is used to store the priority because the Plugin might not be instanced - download but not loaded...
                if (this.PluginData == null)
                    return null;

                // Both an unspecified priority and one equal to DefaultPriority read as null.
                // Callers cannot tell an explicit default from none.
                if (this.PluginData.PrioritySpecified)
                    return (PluginData.Priority == PluginData.DefaultPriority ? (int?)null : PluginData.Priority);
                else
                    return null;
            }
            set
            {
                // Without PluginData there is nowhere to store a priority, so the value is
                // ignored.
                if (PluginData == null)
                    return;

                // Setting null stores 0 and marks it unspecified. Setting 5 stores 5 as specified,
                // which reads back as 5 unless DefaultPriority is 5.
                PluginData.Priority = value.GetValueOrDefault();
                PluginData.PrioritySpecified = value.HasValue;
            }
        }
    }
}
