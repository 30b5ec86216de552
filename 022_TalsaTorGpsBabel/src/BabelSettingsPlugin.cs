using PrideLix.Utility;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Xml;
using TalsaTor.PluginLib;
using TalsaTor.GpsBabel.Properties;
using TalsaTor.Interfaces;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Plugin that contains and manages all of the Settings Editors for the plugins.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class BabelSettingsPlugin : PluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BabelSettingsPlugin"/> class.
        /// </summary>
        public BabelSettingsPlugin()
            : base("{BE303602-3CD2-4848-8FEE-1B25D9030DD6}", "GpsBabel Settings", "Settings for all GpsBabel Plugins")
        {
            Priority = 100;
            Icon = Resources.gps_handheld;
        }

        #region IPlugin
        /// <summary>
        /// Sets the controller, and reads the GpsBabel version in the background.
        /// </summary>
        public override bool SetController(IController controller)
        {
            // Reading the version launches the external tool, so it runs on a thread-pool task and
            // SetController does not wait for it. Info is set whenever the task ends, possibly
            // after this method returns.
            Task.Run(() =>
            {
                ExecuteBabel Babel = new ExecuteBabel();
                Babel.BabelPath = Paths.Expand(Settings.Path);
                return Info = Babel.GetVersion();
            });
            return base.SetController(controller);
        }
        #endregion

		/// <summary>
		/// Gets or sets the settings as XML.
		/// </summary>
		/// <value>The XML.</value>
		public override XmlElement Any
		{
			get { return Settings.ToElement(); }
			// A null element resets to default settings. Settings is static, so every plugin
			// instance shares it.
			set { Settings = (value == null) ? new Settings() : Serializable<Settings>.FromElement(value); }
		}

		/// <summary>
		/// Gets or sets the settings.
		/// </summary>
		/// <value>The settings.</value>
		public static Settings Settings { get; set; } = new Settings();
    }
}
