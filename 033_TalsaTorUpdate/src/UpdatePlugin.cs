/*
 * Sets up the product's update plugin and decides when update checks run, either on demand through
 * Execute or once from a one-minute timer after startup. Both paths take the shared UpdateLock,
 * check the application first and check plugins only if no application update was handled, then
 * record the check time on the current channel and unlock. Settings live in Configuration, which
 * the host round-trips as XML through Any and which Starting first migrates from older files
 * beside the main configuration. PluginAssembly wraps a plugin's assembly to expose its name and
 * file version.
 */
using PrideLix.Utility;
using System;
using System.Reflection;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.PluginLib;
using TalsaTor.Update.Properties;
using System.IO;
using System.Diagnostics;
using PrideLix.UpdateLib;
using TalsaTor.Data;

namespace TalsaTor.Update
{
  //----------------------------------------------------------------
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  public class UpdatePlugin : PluginBase, IStartupAction, IToolPlugin
  {
    /// <summary>
    /// Holding the timer in a field keeps it reachable, so it cannot be garbage collected before
    /// its single callback fires.
    /// </summary>
    private System.Threading.Timer m_timer;

    //----------------------------------------------------------------
    public UpdatePlugin() : base("{CFD0B2A2-844B-48B2-BCB1-B25FE5A421E2}", "Update", "Update the TalsaTor product")
    {
      Priority = 200;
      Icon = Resources.Synchronize;
      HasConfiguration = true;
      // The default settings are manual updates with one channel, "Release", so no timer starts
      // unless loaded settings turn Manual off.
      Configuration = new UpdateConfig {Manual = true, ManualSpecified = true, Channel = "Release", Channels = new ChannelTypeCollection()};
      Configuration.Channels.Add(new ChannelType("Release", new PrideLix.UpdateLib.UrlType("https://updates.example/update/release", "Default")));
      UpdateChecker.TempPath = Paths.Expand("{TalsaTorTemp}\\Update");

      // Staged plugins are moved into the Plugins folder as soon as this plugin is constructed,
      // before Starting or any update check runs.
      InternalPluginImporter.ImportStagedPlugins(PluginImporter.PluginStaging, Paths.Expand("{Plugins}"));
    }

    //----------------------------------------------------------------
    public override System.Xml.XmlElement Any
    {
      // The getter serializes the whole settings object, and the setter replaces it with a newly
      // deserialized one, which discards the constructor defaults.
      get => Configuration.ToElement();
      set => Configuration = Serializable<UpdateConfig>.FromElement(value);
    }

    internal UpdateConfig Configuration { get; set; }

    /// <summary>
    /// Each access reads Configuration.Current again rather than caching it.
    /// </summary>
    private TalsaTor.Data.Configuration SystemConfig => TalsaTor.Data.Configuration.Current;

    //----------------------------------------------------------------
    public string Category => "System";

    //----------------------------------------------------------------
    public bool Execute(IController controller)
    {
      // A true result from TryLock is handled as a check already running, and the method returns
      // false without checking (and without releasing the running check's lock).
      if (UpdateLock.TryLock())
      {
        controller.UIManager.DisplayMessage("Cancelled", "Update check already in progress", Resources.Synchronize, MessageFormButtons.Ok);
        Trace.TraceWarning("UpdatePlugin.CheckApplicationUpdateUI: Already checking for update");
        return false;
      }
      try
      {

        // Returning here still runs the finally block, which skips the timestamp because there is
        // no channel but still releases the lock.
        if(Configuration.CurrentChannel == null)
        {
          controller.UIManager.DisplayError($"Update initiated, but not update channel not configired. Channel \"{(Configuration.Channel.IsNullOrEmpty() ? "<null>" : Configuration.Channel)}\" does not exist");
          Trace.TraceError($"UpdatePlugin.Execute: Channel \"{(Configuration.Channel.IsNullOrEmpty() ? "<null>" : Configuration.Channel)}\" does not exist in configured channels");
          return false;
        }

        var app = new ApplicationUpdater(this);
        // Plugin updates are only checked when the application check returns false, so one run
        // never acts on both.
        if(app.CheckApplicationUpdateUI())
          return true;

        var plugin = new PluginUpdater(this);
        if(plugin.CheckPluginUpdatesUI())
          return true;

        controller.UIManager.DisplayMessage("Update", "No update available", Resources.Synchronize, MessageFormButtons.Ok);
        return false;
      }
      finally
      {
        // Runs on every path out of the try, so a check that finds nothing or throws is stamped as
        // the latest check time in UTC.
        if(Configuration.CurrentChannel != null)
        {
          Configuration.CurrentChannel.LastUpdateCheck = DateTime.UtcNow;
          Configuration.CurrentChannel.LastUpdateCheckSpecified = true;
        }
        UpdateLock.Unlock();
      }
    }

    //----------------------------------------------------------------
    public IForm Load(IController controller)
    {
      return null;
    }

    //----------------------------------------------------------------
    public override bool Configure(IWin32Window parent)
    {
      // The dialog is shown through the base Controller's UI manager, and the parent window passed
      // in is not used; only an OK result counts as configured.
      return Controller.UIManager.ShowDialog(new UpdateConfigForm(this)) == DialogResult.OK;
    }

    //----------------------------------------------------------------
    // IStartupAction Implementation
    //----------------------------------------------------------------
    public void Starting()
    {
      // Clean up the temporary directory from the last run
      UpdateChecker.DeleteTemporaryFiles();

      // Update old version of config with new info
      UpdateSystemConfig();
      // Migration must run before StartUpdateTimer, because the timer decision reads the channel
      // and Manual settings that these steps may change.
      UpdateConfiguration();


      StartUpdateTimer();
    }

    //----------------------------------------------------------------
    public void Exiting()
    {

    }

    //----------------------------------------------------------------
    private void StartUpdateTimer()
    {
      // Both flags must be true to disable automatic checks; a Manual value that was not marked as
      // specified still lets the timer run.
      if(Configuration.Manual && Configuration.ManualSpecified)
      {
        Trace.TraceInformation("UpdatePlugin.StartUpdateTimer: Manual update specified, not checking for updates");
        return;
      }

      // Check to see when the last update check occurred, and how often the client should check for updates
      if(Configuration.CurrentChannel?.LastUpdateCheckSpecified == true)
      {
        // For example, a last check on the 1st at 10:00 UTC with a seven-day frequency skips
        // checks until the 8th at 10:00 UTC.
        if(DateTime.UtcNow < Configuration.CurrentChannel.LastUpdateCheck + Configuration.UpdateFrequency)
        {
          Trace.TraceInformation("UpdatePlugin.StartUpdateTimer: last update checked on {0}, update frequency set to {1} days: not checking",
            Configuration.CurrentChannel.LastUpdateCheck.ToLongDateString(), Configuration.UpdateFrequency.TotalDays);
          return;
        }
      }

      // Start a timer to do the check once, after 1 minute, so the user isn't bothered with pop-ups at start up
      m_timer = new System.Threading.Timer(TimerCheck);
      // A due time of 60000 ms with a period of 0 makes the callback fire exactly once.
      m_timer.Change(60000, 0);

    }

    //----------------------------------------------------------------
    private void UpdateSystemConfig()
    {
      try
      {
        // Parsing the stored version first means a null or malformed value throws, so the
        // overwrite below is skipped and only a trace is written.
        var curr = new Version(SystemConfig.Version);

        SystemConfig.Version = PrideLix.Utility.Info.GetVersion().ToString();
      }
      catch(Exception exc)
      {
        Trace.TraceError("UpdatePlugin.DoConfigUpdate: Error updating configuration:\r\n{0}", exc);
      }
    }

    //----------------------------------------------------------------
    private void UpdateConfiguration()
    {
      try
      {
        // Two legacy files beside the main configuration file are migrated, each in its own try
        // block, so a failure in one does not skip the other.
        var fileName = Path.Combine(Path.GetDirectoryName(TalsaTor.Data.Configuration.FileName), "TalsaTor.Update.Configuration.xml");

        if(File.Exists(fileName))
        {
          var cfg     = Serializable<UpdateConfig>.FromFile(fileName);
          Configuration.Channel  = cfg.Channel;
          // Only the channel name and channel list are taken from the legacy file; the other
          // settings keep their current values.
          Configuration.Channels = new ChannelTypeCollection(cfg.Channels);
          // The file is deleted only after a successful read, so a file that fails to load is
          // retried on the next start.
          FileSystem.DeleteFile(fileName);
        }
      }
      catch(Exception exc)
      {
        Trace.TraceError("UpdatePlugin.UpdateConfiguration: Error\r\n{0}", exc);
      }

      try
      {
        var fileName = Path.Combine(Path.GetDirectoryName(TalsaTor.Data.Configuration.FileName), "UpdateChannel.dat");

        if(File.Exists(fileName))
        {
          // Runs after the XML migration, so a channel name from this file overrides the one taken
          // from the XML.
          Configuration.Channel = File.ReadAllText(fileName).Trim().ToLower();
          FileSystem.DeleteFile(fileName);
        }
      }
      catch(Exception exc)
      {
        Trace.TraceError("UpdatePlugin.UpdateConfiguration: Error\r\n{0}", exc);
      }
    }


    //----------------------------------------------------------------
    // Timer event handler - used to check for updates
    //----------------------------------------------------------------
    private void TimerCheck(object state)
    {
      // Runs on a thread pool thread and returns when TryLock reports true, in the same way as
      // Execute.
      if(UpdateLock.TryLock())
      {
        Trace.TraceWarning("UpdatePlugin.TimerProc: Already checking for update");
        return;
      }
      try
      {

        if(Configuration.CurrentChannel == null)
        {
          Trace.TraceError("UpdatePlugin.TimerProc: name channel {0} does not exist in configured channels", Configuration.Channel);
          return;
        }

        // TimeSpan.Days counts only whole days, so a gap of 23 hours 59 minutes gives 0 and the
        // check is skipped, while 25 hours gives 1 and it runs.
        if(Configuration.CurrentChannel.LastUpdateCheckSpecified && (DateTime.UtcNow - Configuration.CurrentChannel.LastUpdateCheck).Days == 0)
        {
          Trace.TraceInformation("UpdatePlugin.TimerProc: Update check aborted; it's only been {0} days since the last update check", (DateTime.UtcNow - Configuration.CurrentChannel.LastUpdateCheck).Days);
          return;
        }

        using(new ActivityTracerScope("Checking for Updates"))
        {
          Trace.TraceInformation("UpdatePlugin.TimerProc: Checking for updates at {0}", DateTime.Now.ToString("u"));

          var app = new ApplicationUpdater(this);
          // Unlike Execute, these calls are the non-UI variants and take the channel directly, and
          // any exception is caught and traced.
          if(app.CheckApplicationUpdate(Configuration.CurrentChannel))
            return;

          var plugin = new PluginUpdater(this);
          plugin.CheckPluginUpdates(Configuration.CurrentChannel);
        }
      }
      catch(Exception exc)
      {
        Trace.TraceError("UpdatePlugin.TimerProc: Error checking for updates:\r\n{0}", exc);
      }
      finally
      {
        // This also runs after the day-count return above, so a skipped check still moves
        // LastUpdateCheck forward to now.
        if(Configuration.CurrentChannel != null)
        {
          Configuration.CurrentChannel.LastUpdateCheck = DateTime.UtcNow;
          Configuration.CurrentChannel.LastUpdateCheckSpecified = true;
        }

        UpdateLock.Unlock();
      }
    }
  }

  //----------------------------------------------------------------
  [DebuggerDisplay("{Name}")]
  class PluginAssembly
  {
    //----------------------------------------------------------------
    public PluginAssembly(IPlugin plugin)
    {
      // Get the assembly since you can't do this with the interface
      Assembly = plugin?.GetType().Assembly;
    }

    /// <summary>
    /// Taken once from the plugin's runtime type in the constructor, and null when the plugin is
    /// null.
    /// </summary>
    public Assembly Assembly { get; }

    //----------------------------------------------------------------
    public Version Version     => new Version(Assembly?.GetFileVersion());

    //----------------------------------------------------------------
    public string Name         => Assembly?.GetName().Name;

    //----------------------------------------------------------------
    public AssemblyName AssemblyName => Assembly?.GetName();
  }
}
