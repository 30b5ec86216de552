/*
 * Looks for new versions of the loaded plugin assemblies on an update channel, downloads them into
 * a temporary folder, stages them through the plugin importer and offers a restart.
 * CheckPluginUpdatesUI runs the search under a progress dialog. CheckPluginUpdates searches
 * directly and queues the rest on the UI thread. Both pass a list from FindPluginUpdates to
 * DoPluginUpdates, whose download loop reports through the shared progress form field and the two
 * download handlers. CheckPluginUpdatesUI and DoPluginUpdates reset that field and call
 * UpdateChecker.Clear in their finally blocks.
 */
using PrideLix.UpdateLib;
using PrideLix.Utility;
using PrideLix.WorkItem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Update.Properties;
using TalsaTor.Common;

namespace TalsaTor.Update
{
    public class PluginUpdater
    {
        private readonly UpdatePlugin m_plugin       = null;
        /// <summary>
        /// Assigned before each dialog and nulled in finally; the download loop and
        /// DownloadProgressChanged both write to it while the dialog is open.
        /// </summary>
        private ProgressFormWorkItem  m_progressForm = null;

        public PluginUpdater(UpdatePlugin plugin) => m_plugin = plugin;

        public Exception Error {
            get;
            private set;
        }

        private String Name => m_plugin.Name;

        private String Description => m_plugin.Description;

        private Icon Icon => m_plugin.Icon;

        private global::TalsaTor.Interfaces.IController Controller => m_plugin.Controller;

        private UpdateConfig Configuration => m_plugin.Configuration;

        private global::TalsaTor.Data.Configuration SystemConfig => global::TalsaTor.Data.Configuration.Current;

        /// <summary>
        /// Expand resolves the placeholder on every access; updates are downloaded here, and every
        /// file found here is staged afterwards.
        /// </summary>
        private String PluginDownloadPath => "{TalsaTorTemp}\\Plugins\\Download".Expand();

        internal Boolean CheckPluginUpdatesUI()
        {
            m_progressForm = new ProgressFormWorkItem(Name , Description , "Checking for plugin updates" , Icon);
            try
            {
                List<UpdateType> updates = null;
                // A manifest error only records Error; the return value still comes from the
                // checks below.
                UpdateChecker.ManifestError += (s , e) => Error = new Exception(e);
                m_progressForm.DoWork       += (s , e) => { updates = FindPluginUpdates(Configuration.CurrentChannel); };
                m_progressForm.ShowDialog(Controller.MainForm);

                if(m_progressForm.IsError)
                {
                    Error = m_progressForm.Error;
                    Trace.TraceError("PluginUpdater.CheckPluginUpdatesUI: retrieving update:\r\n{0}" , m_progressForm.Error.Message);
                    return false;
                }

                // Null when DoWork never assigned the list; empty when no assembly had an update.
                if(updates == null || updates.Count == 0)
                {
                    Trace.TraceInformation("PluginUpdater.CheckPluginUpdatesUI: no update available");
                    return false;
                }

                return DoPluginUpdates(updates);
            }
            catch(Exception e)
            {
                Error = e;
                Trace.TraceError("PluginUpdater.CheckPluginUpdatesUI: Error updating:\r\n{0}" , e);
                return false;
            }
            finally
            {
                m_progressForm = null;
                UpdateChecker.Clear();
            }
        }

        internal Boolean CheckPluginUpdates(ChannelType channel)
        {
            Trace.TraceInformation("PluginUpdater.CheckPluginUpdates");
            List<UpdateType> updates = FindPluginUpdates(channel);
            // FindPluginUpdates always returns a list, so Count needs no null check here.
            if(updates.Count == 0) return false;
            
            Trace.TraceInformation("PluginUpdater.CheckPluginUpdates: {0} update(s) found: executing UI process." , updates.Count);
            // True only means updates were found; the prompt, download and staging happen later on
            // the UI thread, and their result is discarded.
            Controller.MainForm.BeginUIThread(() => DoPluginUpdates(updates));

            return true;
        }

        private List<UpdateType> FindPluginUpdates(ChannelType channel)
        {
            // One check per assembly, not per plugin: three plugins from two assemblies give two
            // requests, and DistinctBy keeps the first plugin seen for each name.
            IEnumerable<PluginAssembly> assemblies = Controller.PluginManager.Plugins.Select(x => new PluginAssembly(x)).DistinctBy(x => x.Name);
            List<UpdateType>            updates    = new List<UpdateType>();

            Trace.TraceVerbose("PluginUpdater.FindPluginUpdates: Checking {0} assemblies" , assemblies.Count());

            foreach(PluginAssembly assembly in assemblies)
            {
                Trace.TraceVerbose("PluginUpdater.FindPluginUpdates: {0} v{1}" , assembly.Name , assembly.Version);
                // Unlike the application check, this passes the assembly name and version plus the
                // running application version.
                UpdateType update = UpdateChecker.CheckForUpdate(channel.Url , SystemConfig.ID.ToString() , assembly.Name , assembly.Version , UpdateChecker.AppVersion);
                if(update != null) updates.Add(update);
            }

            return updates;
        }

        private Boolean DoPluginUpdates(List<UpdateType> updates)
        {
            try
            {
                Trace.TraceInformation("PluginUpdater.DoPluginUpdates: update available: asking user to install");
                DialogResult result = Controller.UIManager.DisplayMessage("Update Available" , "Plugin updates are available, would you like to download them now?" , Resources.Extension , TalsaTor.Interfaces.MessageFormButtons.YesNo);

                if(result != DialogResult.Yes)
                {
                    Trace.TraceInformation("PluginUpdater.DoPluginUpdates: user chose not to install update");
                    return true;
                }

                // The importer plugin is found by its fixed ID; without it, nothing is downloaded
                // and false is returned.
                PluginImporter pluginInstaller = Controller.PluginManager.GetPlugin<PluginImporter>(new Guid(PluginImporter.PluginInstallerID));
                if(pluginInstaller == null)
                {
                    Trace.TraceError("PluginInstaller is null");
                    return false;
                }

                m_progressForm = new ProgressFormWorkItem(Name , "Downloading updates" , Icon , ProgressBarStyle.Continuous);
                m_progressForm.DoWork += (s , e) =>
                {
                    // Attached inside DoWork, so progress reporting begins only when the work
                    // starts.
                    UpdateChecker.DownloadProgressChanged += DownloadProgressChanged;
                    UpdateChecker.DownloadCompleted       += DownloadCompleted;

                    foreach(UpdateType update in updates)
                    {
                        // Shows which update is downloading; updates are fetched one after another
                        // into the same folder.
                        m_progressForm.SecondaryLabel = update.Name;
                        UpdateChecker.GetUpdate(update , PluginDownloadPath);
                    }

                    // Every file in the folder is staged, not only those fetched by the loop
                    // above.
                    foreach(String file in Directory.GetFiles(PluginDownloadPath))
                    {
                        pluginInstaller.CopyToStaging(file , PluginImporter.PluginStaging);
                    }

                    // Removes the downloaded files after staging; an exception during download or
                    // staging skips this step.
                    FileSystem.DeleteFiles(PluginDownloadPath , false);
                };
                m_progressForm.ShowDialog(Controller.MainForm);

                if(m_progressForm.IsError)
                {
                    // An error is both stored in Error and shown to the user.
                    Error = m_progressForm.Error;
                    Controller.UIManager.DisplayError(m_progressForm.Error , "Error executing update");
                    return false;
                }

                result = Controller.UIManager.DisplayMessage("Update Available", "Plugin updates are ready to install, would you like to restart now?" , Resources.Extension , TalsaTor.Interfaces.MessageFormButtons.YesNo);
                // Returns true whether or not the user chooses to restart.
                if(result == DialogResult.Yes) Controller.Restart();
                return true;
            }
            catch(Exception e)
            {
                Controller.UIManager.DisplayError(e , "Error executing update");
                return false;
            }
            finally
            {
                UpdateChecker.Clear();
                m_progressForm = null;
            }
        }

        /// <summary>
        /// Shows an error only for a failed download that wasn't cancelled; any exception while
        /// showing it is ignored.
        /// </summary>
        internal void DownloadCompleted(Object sender , AsyncCompletedEventArgs e)
        {
            try
            {
                if(!e.Cancelled && e.Error != null) Controller.UIManager.DisplayError(e.Error , "Error downloading file");
            }
            catch { }
        }

        /// <summary>
        /// When ReportProgress returns true, the WebClient that raised the event is cancelled; a
        /// sender of any other type is skipped.
        /// </summary>
        internal void DownloadProgressChanged(Object sender , DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Integer division truncates: 2,047 received bytes show as 1k.
                Boolean cancel = m_progressForm.ReportProgress(e.ProgressPercentage , String.Format("{0}k bytes of {1}k received." , e.BytesReceived / 1024 , e.TotalBytesToReceive / 1024));
                if(cancel) (sender as WebClient)?.CancelAsync();
            }
            catch(Exception e2)
            {
                Trace.TraceError("PluginUpdater.DownloadProgressChanged: Error checking for updates:\r\n{0}" , e2);
            }
        }
    }
}
