/*
 * Checks an update channel for a new application build, asks the user, downloads the package and
 * hands it to an external updater before asking the application to exit. CheckApplicationUpdateUI
 * runs the check under a progress dialog. CheckApplicationUpdate runs it directly and queues the
 * rest on the UI thread. Both lead to DoApplicationUpdate, which downloads the package and calls
 * ExecuteApplicationInstall, which calls Unzip for archives. The progress form field is shared by
 * these steps and the download progress handler, and it is reset in their finally blocks. Handlers
 * are attached to static UpdateChecker events, and UpdateChecker.Clear is called on each exit path
 * of the UI-facing methods.
 */
using PrideLix.UpdateLib;
using PrideLix.Utility;
using PrideLix.WorkItem;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Tools;
using TalsaTor.Update.Properties;

namespace TalsaTor.Update
{
    /// <summary>
    /// Keeps only the current progress form and the last error; name, icon, controller and
    /// configuration are read through the owning plugin on each access.
    /// </summary>
    internal class ApplicationUpdater
    {
        private readonly UpdatePlugin m_plugin       = null;
        /// <summary>
        /// Assigned just before each dialog is shown and nulled in finally; DownloadProgressChanged
        /// reports through it, so it must be set before a download starts.
        /// </summary>
        private ProgressFormWorkItem  m_progressForm = null;

        public ApplicationUpdater(UpdatePlugin plugin) => m_plugin = plugin;

        /// <summary>
        /// Filled only on the UI check path, from a manifest error, the progress form's error or a
        /// caught exception; the download and install paths show errors to the user and leave it
        /// unchanged.
        /// </summary>
        public Exception Error
        {
            get;
            private set;
        }

        private String Name => m_plugin.Name;

        private String Description => m_plugin.Description;

        private Icon Icon => m_plugin.Icon;

        private global::TalsaTor.Interfaces.IController Controller => m_plugin.Controller;

        private UpdateConfig Configuration => m_plugin.Configuration;

        /// <summary>
        /// Reads Configuration.Current on every access rather than keeping a copy.
        /// </summary>
        private global::TalsaTor.Data.Configuration SystemConfig => global::TalsaTor.Data.Configuration.Current;

        internal Boolean CheckApplicationUpdateUI()
        {
            m_progressForm = new ProgressFormWorkItem(Name, Description, "Checking for update", Icon);
            try
            {
                UpdateType update = null;
                // A manifest error only records Error; the return value still comes from the
                // checks below.
                UpdateChecker.ManifestError += (s , e) => Error = new Exception(e);
                // Passes null for the three values that the plugin check fills with assembly name,
                // assembly version and application version.
                m_progressForm.DoWork       += (s , e) => update = UpdateChecker.CheckForUpdate(Configuration.CurrentChannel.Url, SystemConfig.ID, null, null, null);
                // update is written inside DoWork and read after ShowDialog returns, so the checks
                // below rely on the work having ended when the dialog closes.
                m_progressForm.ShowDialog(Controller.MainForm);

                if(m_progressForm.IsError)
                {
                    Error = m_progressForm.Error;
                    Trace.TraceError("ApplicationUpdater.CheckApplicationUpdateUI: retrieving update:\r\n{0}" , m_progressForm.Error.Message);
                    return false;
                }

                // A null result returns false just like an error, so only Error tells the two
                // cases apart.
                if(update == null)
                {
                    Trace.TraceInformation("ApplicationUpdater.CheckApplicationUpdateUI: no update available");
                    return false;
                }

                return DoApplicationUpdate(update);
            }
            catch(Exception e)
            {
                Error = e;
                Trace.TraceError("ApplicationUpdater.CheckApplicationUpdateUI: Error updating:\r\n{0}" , e);
                return false;
            }
            finally
            {
                m_progressForm = null;
                UpdateChecker.Clear();
            }
        }

        internal Boolean CheckApplicationUpdate(ChannelType channel)
        {
            Trace.TraceInformation("ApplicationUpdater.CheckApplicationUpdates");
            // Runs on the calling thread, with no progress dialog and no ManifestError handler.
            UpdateType update = UpdateChecker.CheckForUpdate(channel.Url , SystemConfig.ID , null , null , null);
            if(update == null)
            {
                Trace.TraceInformation("ApplicationUpdater.CheckApplicationUpdates: No update found.");
                return false;
            }
            Trace.TraceInformation("ApplicationUpdater.CheckApplicationUpdates: Update found: executing UI process.");
            // Download and install run later on the UI thread, so true here only means an update
            // was found; DoApplicationUpdate's own result is discarded.
            Controller.MainForm.BeginUIThread(() => DoApplicationUpdate(update));
            return true;
        }

        /// <summary>
        /// Returns true when the user declines or once ExecuteApplicationInstall succeeds, and
        /// false on any download or install failure.
        /// </summary>
        private Boolean DoApplicationUpdate(UpdateType update)
        {
            try
            {
                Trace.TraceInformation("ApplicationUpdater.DoApplicationUpdate: update available: asking user to install");
                // Declining counts as success, so the method returns true without downloading.
                if(Controller.UIManager.DisplayMessage(Resources.UpdateAvailable , Resources.UpdateAvailableDownloadNow , Resources.Synchronize , TalsaTor.Interfaces.MessageFormButtons.YesNo) != DialogResult.Yes)
                {
                    Trace.TraceInformation("ApplicationUpdater.DoApplicationUpdate: user chose not to install update");
                    return true;
                }

                Trace.TraceInformation("ApplicationUpdater.DoApplicationUpdate: download");
                m_progressForm = new ProgressFormWorkItem(Name , "Updating TalsaTor" , String.Format("Updating from version {0} to version {1}." , UpdateChecker.AppVersion , update.To) , Icon , ProgressBarStyle.Continuous);
                // Attached before GetUpdate runs so progress reaches m_progressForm, which is
                // assigned on the line above.
                UpdateChecker.DownloadProgressChanged += DownloadProgressChanged;
                UpdateChecker.DownloadCompleted       += DownloadCompleted;
                m_progressForm.DoWork                 += (s , e) => UpdateChecker.GetUpdate(update);
                m_progressForm.ShowDialog(Controller.MainForm);

                if(m_progressForm.IsError)
                {
                    Controller.UIManager.DisplayError(m_progressForm.Error , "Error downloading update");
                    return false;
                }

                // Checked after IsError, so an errored run shows the error and never the cancel
                // message.
                if(m_progressForm.IsCancelled)
                {
                    Controller.UIManager.DisplayError("Download cancelled");
                    return false;
                }

                // Even a run without error or cancel is verified by checking that the downloaded
                // file exists before anything is executed.
                if(!File.Exists(update.LocalPath))
                {
                    Controller.UIManager.DisplayError("File download failed:\r\n\"" + Path.GetFileName(update.LocalPath) + "\" does not exist");
                    return false;
                }

                return ExecuteApplicationInstall(update.LocalPath);
            }
            catch(Exception e)
            {
                Controller.UIManager.DisplayError(e , "Error executing update");
                return false;
            }
            finally
            {
                // Runs on every exit, including the early return when the user declines.
                UpdateChecker.Clear();
                m_progressForm = null;
            }
        }

        /// <summary>
        /// Returns true once the updater process is started and Exit is requested; false on an
        /// error, a cancel or an unrecognised package type.
        /// </summary>
        private Boolean ExecuteApplicationInstall(String path)
        {
            try
            {
                m_progressForm = new ProgressFormWorkItem(Name , "Installing..." , "" , Icon , ProgressBarStyle.Marquee);
                Trace.TraceInformation("ApplicationUpdater.ExecuteApplicationInstall: Executing install on {0}" , path);
                // Stays empty when DoWork meets an unrecognised extension; it is checked after the
                // dialog closes.
                String toExecute = String.Empty;

                m_progressForm.DoWork += (s , e) =>
                {
                    // Lower-casing makes the match case-insensitive: "Setup.MSI" gives ".msi" and
                    // its path is passed on, while "pkg.ZIP" gives ".zip" and is unzipped first.
                    String ext = Path.GetExtension(path).ToLower();
                    // Quotes keep a path containing spaces together as a single argument to the
                    // updater.
                    if(ext == ".zip") toExecute = "\"" + Unzip(path) + "\""; else
                    if(ext == ".exe" || ext == ".msi") toExecute = "\"" + path + "\""; else
                        Trace.TraceError("ApplicationUpdater.ExecuteApplicationInstall: Error: don't know how to install \"{0}\"" , path);
                };
                m_progressForm.ShowDialog(Controller.MainForm);

                if(m_progressForm.IsError)
                {
                    Trace.TraceError("ApplicationUpdater.ExecuteApplicationInstall: Error");
                    return false;
                }
                if(m_progressForm.IsCancelled)
                {
                    Trace.TraceInformation("ApplicationUpdater.ExecuteApplicationInstall: Installation cancelled");
                    return false;
                }
                if(toExecute.IsNullOrEmpty())
                {
                    Trace.TraceError("ApplicationUpdater.ExecuteApplicationInstall: Error: Files in extracted directory do not contain an exe or msi installer");
                    return false;
                }

                // Resolved beside the folder of this assembly: for an assembly in C:\App it
                // becomes C:\App\Update\Updater.exe.
                String updater = Path.Combine(Path.GetDirectoryName(new AssemblyInfo(GetType()).Assembly.Location) , @"Update\Updater.exe");
                Trace.TraceInformation("ApplicationUpdater.ExecuteApplicationInstall: Executing the following command:\r\n{0} {1}" , updater , toExecute);
                // The quoted installer path is the only argument; Exit is requested right after
                // the process starts, without waiting for it.
                Process.Start(updater , toExecute);
                Controller.Exit();
            }
            catch(Exception e)
            {
                Trace.TraceError("ApplicationUpdater.ExecuteApplicationInstall: Error executing update {0}:\r\n{1}" , path , e);
                return false;
            }
            finally
            {
                m_progressForm = null;
            }
            return true;
        }

        /// <summary>
        /// Extracts the archive into its own folder and returns the installer to run, preferring an
        /// .msi over an .exe.
        /// </summary>
        private static String Unzip(String path)
        {
            Trace.TraceInformation("ApplicationUpdater.Unzip: Unzipping {0} " , path);
            String unzipPath = Path.GetDirectoryName(path);
            // Overwrite.Always replaces any files already in that folder with the same names.
            new ICSharpCode.SharpZipLib.Zip.FastZip().ExtractZip(path , unzipPath , ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always , null , "" , "" , true , false);
            // Only the top level of the folder is searched and the archive shares that folder, so
            // any .msi or .exe already there can be picked; with none, null is returned.
            String exe = Directory.GetFiles(unzipPath , "*.msi").FirstOrDefault();
            if(exe.IsNullOrEmpty()) exe = Directory.GetFiles(unzipPath , "*.exe").FirstOrDefault();
            return exe;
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
        /// ReportProgress's result decides cancellation: when it returns true, the WebClient that
        /// raised the event is cancelled, and a sender of any other type is skipped.
        /// </summary>
        internal void DownloadProgressChanged(Object sender , System.Net.DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Sizes use integer division: 1,536,000 of 3,072,000 bytes shows "1500k bytes of
                // 3000k received."
                Boolean cancel = m_progressForm.ReportProgress(e.ProgressPercentage , String.Format("{0}k bytes of {1}k received." , e.BytesReceived / 1024 , e.TotalBytesToReceive / 1024));
                if(cancel) (sender as System.Net.WebClient)?.CancelAsync();
            }
            catch(Exception e2)
            {
                Trace.TraceError("ApplicationUpdater.DownloadProgressChanged: Error checking for updates:\r\n{0}" , e2);
            }
        }
    }
}
