/*
 * Keeps one FileSystemWatcher per opened or saved map file and re-announces later writes to it as
 * File/Saved events. FileOpened handles both File/Opened and File/Saved: it skips paths already in
 * m_watchers and files without one of the two map extensions, then watches that file's directory
 * filtered to its name and stores the watcher under the path. FileClosed takes the watcher out of
 * the dictionary and disposes it, and Exiting disposes every remaining one. FileChanged publishes
 * on the same topic FileOpened subscribes to, so each change comes back to FileOpened, which skips
 * it when the path matches a stored key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using PrideLix;
using PrideLix.EventBroker;
using PrideLix.Utility;

using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Actions.Startup
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class FileWatcher : PluginBase, IActionHandler, IStartupAction
    {
        #region members

        /// <summary>
        /// Keyed by the path string exactly as received, using the default case-sensitive ordinal
        /// comparer, so two spellings of the same file give two entries.
        /// </summary>
        private readonly Dictionary<string, FileSystemWatcher> m_watchers = new Dictionary<string, FileSystemWatcher>();
        #endregion

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public FileWatcher() 
            : base("{844622F9-28FC-4ED0-B4CB-357F7D05B41B}", "File Watcher", "Watches files on the filesystem for changes")
        {
            Priority = 900;
            Requires(Edition.Professional);
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised by Watcher_Changed on the watcher's background thread, not the UI thread,
        /// carrying the full path the watcher reports.
        /// </summary>
        [EventPublication("event:File/Saved")]
        public event EventHandler<StringEventArgs> FileChanged;
        #endregion

        #region Event handlers

        /// <summary>
        /// Listening to Saved as well as Opened means a map first saved under a new name also gets
        /// watched.
        /// </summary>
        [EventSubscription("event:File/Saved", Strategy = HandlerStrategy.Sync)]
        [EventSubscription("event:File/Opened", Strategy = HandlerStrategy.Sync)]
        public void FileOpened(object sender, StringEventArgs e)
        {
            // The extension test is an exact, case-sensitive match against the two resource
            // strings, so a map extension in other casing is ignored. The watcher reports only
            // LastWrite changes to that single file name, and it is enabled only after it has been
            // stored in the dictionary.
            try
            {
                // validate
                if(e == null || e.String.IsNullOrEmpty()) return;

                // already watching?
                if (m_watchers.ContainsKey(e.String)) return;
                
                // check extension
                var ext = Path.GetExtension(e.String);
                // not a map file? bail
                if (ext != TalsaTor.Core.Properties.Resources.ExtCompressedMapFile && ext != TalsaTor.Core.Properties.Resources.ExtMapFile) return;

                // create watcher
                var watcher = new FileSystemWatcher
                {
                    Path = Path.GetDirectoryName(e.String),
                    Filter = Path.GetFileName(e.String),
                    IncludeSubdirectories = false,
                    NotifyFilter = NotifyFilters.LastWrite
                };

                // add event handler
                watcher.Changed += Watcher_Changed;

                // store ref to watcher in dictionary
                m_watchers.Add(e.String, watcher);

                // enable watcher
                watcher.EnableRaisingEvents = true;
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the path simply stays unwatched.
                Trace.TraceError("FileWatcher.FileOpened: Error adding file watch:\r\n{0}", ex);
            }

        }
        /// <summary>
        /// Event handler for File/Close event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("event:File/Closed", Strategy = HandlerStrategy.Sync)]
        public void FileClosed(object sender, StringEventArgs e)
        {
            // The entry is removed before the watcher is disposed, so a later open of the same
            // path creates a fresh watcher; an unknown path is ignored.
            try
            {
                // validate
                if (e == null || String.IsNullOrEmpty(e.String)) return;

                // already added?
                if (!m_watchers.ContainsKey(e.String)) return;

                // get watcher
                var watcher = m_watchers[e.String];

                // remove from dictionary
                m_watchers.Remove(e.String);

                // close watcher
                CloseWatcher(watcher);
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, as in FileOpened.
                Trace.TraceError("FileWatcher.FileClosed: Error removing file watch:\r\n{0}", ex);
            }
        }

        /// <summary>
        /// Disable watching of a particular file
        /// </summary>
        /// <param name="watcher"></param>
        private void CloseWatcher(FileSystemWatcher watcher)
        {
            // validate
            if (watcher == null) return;
            
            // disable
            watcher.EnableRaisingEvents = false;

            // unwire
            watcher.Changed -= Watcher_Changed;

            // dispose
            watcher.Dispose();

            // clean up
            watcher = null;
        }

        /// <summary>
        /// Event handler for FS changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // get full path
            var filename = e.FullPath;

            // advise the change
            FileChanged?.Invoke(this, new StringEventArgs(filename));
        }

        /// <summary>
        /// Configuration immediately starting
        /// </summary>
        public void Starting()
        {
            // Do nothing
        }

        /// <summary>
        /// Shutting down
        /// </summary>
        public void Exiting()
        {
            // clear watchers
            foreach (var watcher in m_watchers.Values)
                CloseWatcher(watcher);

            // clean up
            m_watchers.Clear();
        }

        #endregion

        public FileWatcherConfig Configuration { get; set; } = new FileWatcherConfig();

        /// <summary>
        /// Persists Configuration as XML: the getter serializes it with ToElement, and the setter
        /// deserializes through Serializable&lt;FileWatcherConfig&gt;.FromElement, falling back to
        /// a default config on null.
        /// </summary>
        public override XmlElement Any
        {
            get { return Configuration.ToElement(); }
            set { Configuration = value == null ? new FileWatcherConfig() : Serializable<FileWatcherConfig>.FromElement(value); }
        }
    }
}
