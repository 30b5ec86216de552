/*
 * Renames chosen base map files to the name stored inside each one and updates a chosen index to
 * match. Execute asks for the files and then the index, starts a progress display, and calls
 * ProcessFiles. ProcessFiles moves each file and edits the shared m_index; Execute then writes the
 * index back to the file it came from. EndProgress is raised on every exit.
 */
namespace TalsaTor.BaseMap
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using TalsaTor.Core;
    using TalsaTor.Interfaces;
    using TalsaTor.PluginLib;
    using PrideLix.EventBroker;

    class RenameFilesPlugin : PluginBase, IToolPlugin
    {
        /// <summary>
        /// Index that ProcessFiles edits and Execute saves back to the file it was read from.
        /// </summary>
        private IndexMapType m_index;

        public RenameFilesPlugin():base("{AAA0B84B-8A1D-4DD6-8672-5E91D6E1F979}", "Rename Files", "Renames files to actual map sheet names")
        {
            Priority = 800;
            Requires(Edition.Professional);
            Icon = Properties.Resources.layer_database;
        }


        public IForm Load(IController controller)
        {
            return null;
        }

        public string Category { get { return string.Empty; } }

        [EventPublication("event:Progress/Start")]
        public event EventHandler<ProgressParametersEventArgs> StartProgress;
        [EventPublication("event:Progress/Update")]
        public event EventHandler<ProgressEventArgs> UpdateProgress;
        [EventPublication("event:Progress/End")]
        public event EventHandler EndProgress;

        /// <summary>
        /// Returns the Cancel flag that a subscriber may set on the shared args.
        /// </summary>
        public bool RaiseUpdate(int value, string message = null)
        {
            var progArgs = new ProgressEventArgs( value, message );
            if( UpdateProgress != null )
                UpdateProgress(this, progArgs);
            return progArgs.Cancel;
        }

        public bool Execute(IController controller)
        {
            try
            {
                var open = new OpenFileDialog
                {
                    Title = "Select BaseMap File",
                    Filter = "TalsaTor BaseMap|*.tnmb",
                    DefaultExt = TalsaTor.Core.Properties.Resources.ExtMapBasemap,
                    Multiselect = true
                };

                if (open.ShowDialog(controller.MainForm as IWin32Window) != DialogResult.OK)
                    return false;

                var indexFile = new OpenFileDialog
                {
                    Title = "Select Index",
                    Filter = "Index XML|*.xml",
                    DefaultExt = ".xml"
                };

                if (indexFile.ShowDialog(controller.MainForm as IWin32Window) != DialogResult.OK)
                    return false;

                // An unreadable index throws before any file is renamed, so nothing changes on
                // disk.
                m_index = IndexMapType.FromFile(indexFile.FileName);

                // The bar's range is one step per selected file.
                if (StartProgress != null)
                    StartProgress(this, new ProgressFormParameters
                    {
                        Title = this.Name,
                        PrimaryLabel = Description,
                        SecondaryLabel = "Breaking up map files",
                        Icon = Icon,
                        Image = Icon.ToBitmap(),
                        Style = ProgressBarStyle.Continuous,
                        Maximum = open.FileNames.Length
                    }.ToEventArgs());

                ProcessFiles(open.FileNames);

                // The index is written only after every file has been handled, so an exception
                // during ProcessFiles skips this write.
                m_index.ToFile(indexFile.FileName);

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error executing export:\r\n{0}", ex);
                return false;
            }
            finally
            {
                // Runs on every exit, including a dismissed dialog where StartProgress was never
                // raised.
                if (EndProgress != null)
                    EndProgress(this, EventArgs.Empty);
            }
        }

        private void ProcessFiles(string[] files)
        {
            foreach (var file in files)
            {
                RaiseUpdate(1, string.Format("Processing {0}", Path.GetFileName(file)));

                var filename = Path.GetFileName(file);
                // The lookup uses the old bare file name before the move and takes the first
                // match.
                var index = m_index.Entries.FirstOrDefault(x => x.File == filename);

                var features = BaseMapReader2.Read(file);

                // The new name is the feature set's Name plus the base map extension, in the same
                // folder; File.Move throws if a different file already has that name.
                var name = Path.Combine(Path.GetDirectoryName(file), features.Name + TalsaTor.Core.Properties.Resources.ExtMapBasemap);
                File.Move(file, name);

                // Files with no index entry are still renamed; only matching entries get the new
                // name.
                if (index != null)
                    index.File = features.Name + TalsaTor.Core.Properties.Resources.ExtMapBasemap;
            }
        }
    }
}
