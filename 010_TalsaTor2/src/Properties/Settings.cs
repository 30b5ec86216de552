using System.Configuration;

namespace TalsaTor2.Properties
{
    /// <summary>
    /// The program's settings: the single-instance id and the files it reads and writes ("{Token}"
    /// paths, expanded by Paths.Expand).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>Name of the mutex that keeps one instance running.</summary>
        [ApplicationScopedSetting, DefaultSettingValue("TalsaTor2-9F1C5B7E-3A2D-4E60-8B41-6C0D2E7A5F93")]
        public string EyeDee => (string)this["EyeDee"];

        [ApplicationScopedSetting, DefaultSettingValue("{ApplicationDirectory}/TalsaTor.Configuration.xml")]
        public string ConfigFileName => (string)this["ConfigFileName"];

        [ApplicationScopedSetting, DefaultSettingValue("{ApplicationData}/PrideLix/TalsaTor/DockingLayout.xml")]
        public string DockingLayoutFileName => (string)this["DockingLayoutFileName"];

        [ApplicationScopedSetting, DefaultSettingValue("{CommonApplicationData}/DockingLayout.xml")]
        public string GlobalDockingLayoutFileName => (string)this["GlobalDockingLayoutFileName"];

        [ApplicationScopedSetting, DefaultSettingValue("{ApplicationData}/PrideLix/TalsaTor/FormSettings.xml")]
        public string FormSettingsFileName => (string)this["FormSettingsFileName"];
    }
}
