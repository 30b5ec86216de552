using PrideLix.EventBroker;
using PrideLix.EventBroker.Events;
using PrideLix.Utility;
using PrideLix.WorkItem;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Actions.Startup
{
    /// <summary>
    /// Automatically save open, modified maps
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class AutoSave : PluginBase, IStartupAction, IActionHandler
    {
        /// <summary>
        /// Used whenever no configuration XML is supplied: a 60 second save interval.
        /// </summary>
        AutoSaveConfig Configuration { get; set; } = new AutoSaveConfig(TimeSpan.FromSeconds(60));

        IWorkItem m_wi;
        readonly object m_lock = new object();
        /// <summary>
        /// Paths currently being saved by hand, filled between the File/Saving and File/Saved
        /// events. The timer skips these files so it never saves over a save that is in progress.
        /// </summary>
        readonly List<string> m_files = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoSave"/> class.
        /// </summary>
        /// <remarks>
        /// Start a work item to save unsaved modified files every n seconds. Really useful if the app crashes!
        /// </remarks>
        public AutoSave() : base("{B350FB93-7D82-4E71-B95A-46799BEA871C}", "Auto Save", "Automatically saves open files") => Priority = 900;

        /// <summary>
        /// Gets or sets the configuration XML
        /// </summary>
        public override XmlElement Any
        {
            get => Configuration.ToElement();
            // A null element brings back the 60 second default instead of leaving the
            // configuration empty.
            set => Configuration = value == null ?
                new AutoSaveConfig(TimeSpan.FromSeconds(60)) :
                Serializable<AutoSaveConfig>.FromElement(value);
        }

        /// <summary>
        /// Start the scheduler
        /// </summary>
        public void Starting() => m_wi = new WorkItemTimer("AutoSave", (int)Configuration.SaveFrequency.TotalMilliseconds, t => SaveFiles()).Start();

        /// <summary>
        /// Abort the scheduler
        /// </summary>
        public void Exiting() => m_wi?.Cancel();

        /// <summary>
        /// Intercept the save 
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="args">The event args</param>
        /// <remarks>
        /// Allows us to detect files being saved manually
        /// </remarks>
        [EventSubscription("event:File/Saving")]
        public void FileSaving(object sender, StringEventArgs args)
        {
            if (args == null) return;
            // Each path is stored only once, so one Saved event is enough to clear it.
            if (!m_files.Contains(args.String))
                m_files.Add(args.String);
        }

        /// <summary>
        /// Intercept saved event
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="args">The event args</param>
        /// <remarks>
        /// Allows us to detect files being saved manually
        /// </remarks>
        [EventSubscription("event:File/Saved")]
        public void FileSaved(object sender, StringEventArgs args)
        {
            if (args == null) return;
            // A Saved event with no matching Saving event does nothing.
            if (m_files.Contains(args.String))
                m_files.Remove(args.String);
        }


        /// <summary>
        /// Save all open, modified files with a unique name
        /// </summary>
        void SaveFiles()
        {
            try
            {
                // The lock stops two timer runs from saving at the same time. The outer catch
                // keeps a failure from ending the timer callback.
                using (new ActivityTracerScope("Saving files"))
                    lock (m_lock)
                        SaveFilesInternal();
            }
            catch (Exception ex)
            {
                Trace.TraceError("AutoSave.SaveFiles: Error saving:\r\n{0}", ex);
            }
        }

        /// <summary>
        /// Save all open, modified files with a unique name
        /// </summary>
        void SaveFilesInternal()
        {
            if (Controller == null || Controller.Maps == null) return;
            if (Controller.Maps.Count == 0)
            {
                Trace.TraceInformation("AutoSave.SaveFilesInternal: no files to save");
                return;
            }

            foreach (var map in Controller.Maps)
            {
                try
                {
                    // A map with no path has never been saved. There is no file name to write to,
                    // so it is left for the user.
                    if (map.Source.IsNullOrEmpty())
                    {
                        Trace.TraceInformation("AutoSave.SaveFilesInternal: map {0} not saved yet", map.Name);
                        continue;
                    }

                    // Skips a file that is being saved by hand right now.
                    if (m_files.Contains(map.Source))
                    {
                        Trace.TraceInformation("AutoSave.SaveFilesInternal: file {0} already being saved", map.Source);
                        continue;
                    }

                    // If the file on disk has been moved or deleted, the map is not written back
                    // to that path.
                    if (!File.Exists(map.Source))
                    {
                        Trace.TraceInformation("AutoSave.SaveFilesInternal: Source file \"{0}\" does not exist", map.Source);
                        continue;
                    }

                    // Only changed maps are saved, and each one goes to its current source path.
                    if (map.IsDirty)
                        Controller.Execute(new SaveMap(map, map.Source, true));
                }
                catch(Exception ex)
                {
                    // Caught for each map, so one failure does not stop the other maps from being
                    // saved.
                    Trace.TraceWarning("AutoSave.AutoSave.SaveFilesInternal: Error\r\n{0}", ex);
                }
            }
        }
    }
}
