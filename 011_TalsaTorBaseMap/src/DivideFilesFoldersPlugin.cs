/*
 * Splits the base map files of a chosen folder into smaller pieces, level by level, and records
 * the result in the folder's index.xml. Execute loads the index, starts a progress display, then
 * calls ProcessFiles for Level0, Level1 and Level2 in that order. ProcessFiles adds to and updates
 * the shared m_index, which Execute writes back at the end, on cancel or after an error. Both
 * methods advance the m_folder counter that drives progress.
 */
namespace TalsaTor.BaseMap
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using TalsaTor.Core;
    using TalsaTor.Interfaces;
    using TalsaTor.PluginLib;
    using PrideLix.EventBroker;
    using PrideLix.Utility;

    public class DivideFilesFoldersPlugin : PluginBase, IToolPlugin
    {
        /// <summary>
        /// Index loaded from the folder's index.xml; ProcessFiles adds and updates entries in it
        /// and Execute saves it.
        /// </summary>
        IndexMapType m_index;
        /// <summary>
        /// Running progress value, raised once before each level and once per file.
        /// </summary>
        int m_folder = 0;
        public DivideFilesFoldersPlugin():base("{23FB8E87-7B4D-4D27-A4F7-E0E46C713AA2}", "Divide Folders", "Divide Map Files into smaller chunks")
        {
            Priority = 800;
            Requires(Edition.Professional);
            Icon = Properties.Resources.layer_cell_cats;
        }

        public string Category { get { return string.Empty; } }

        [EventPublication("event:Progress/Start")]
        public event EventHandler<ProgressParametersEventArgs> StartProgress;
        [EventPublication("event:Progress/Update")]
        public event EventHandler<ProgressEventArgs> UpdateProgress;
        [EventPublication("event:Progress/End")]
        public event EventHandler EndProgress;

        /// <summary>
        /// Returns the Cancel flag that a subscriber may set on the shared args; callers treat true
        /// as a request to stop.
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
            // Stays null until the index has loaded, so the error handler writes the index only
            // when one was read.
            string indexFile = null;
            try
            {
                var open = new FolderBrowserDialog();

                if (open.ShowDialog(controller.MainForm as IWin32Window) != DialogResult.OK)
                    return false;

                var path = open.SelectedPath;
                var indexPath = Path.Combine(path, "index.xml");
                // A missing or unreadable index.xml throws here, before progress starts, so the
                // run ends in the catch with nothing written.
                m_index = IndexMapType.FromFile(indexPath);
                indexFile = indexPath;

                // The bar's range is three times the number of files of any extension in Level0;
                // for example, 40 files give 120. GetFiles throws if Level0 is missing.
                if (StartProgress != null)
                    StartProgress(this, new ProgressFormParameters
                    {
                        Title = this.Name,
                        PrimaryLabel = Description,
                        SecondaryLabel = string.Format("Breaking up map files in \"{0}\"", path),
                        Icon = Icon,
                        Image = Icon.ToBitmap(),
                        Style = ProgressBarStyle.Continuous,
                        Maximum = Directory.GetFiles(Path.Combine(open.SelectedPath, "Level0")).Length * 3
                    }.ToEventArgs());

                for (int level = 0; level < 3; level++)
                {
                    // A cancel between levels saves the index before returning false, so work from
                    // earlier levels stays recorded.
                    if (RaiseUpdate(++m_folder)) { m_index.ToFile(indexFile); return false; }

                    var dir = Path.Combine(open.SelectedPath, string.Format("Level{0}", level));
                    ProcessFiles(dir, level);
                }

                // The index is written after every level is done. A cancel or an error writes the
                // index as it stands so it matches the files already divided.
                m_index.ToFile(indexFile);

                return true;
            }
            catch (Exception ex)
            {
                // After the error is traced, the index is still saved when it loaded, and a
                // failure of that save is traced separately.
                Trace.TraceError("Error executing export:\r\n{0}", ex);
                if (indexFile != null)
                {
                    try { m_index.ToFile(indexFile); }
                    catch (Exception saveEx) { Trace.TraceError("Error saving index:\r\n{0}", saveEx); }
                }
                return false;
            }
            finally
            {
                // Runs on every exit, including a dismissed folder dialog where StartProgress was
                // never raised.
                if (EndProgress != null)
                    EndProgress(this, EventArgs.Empty);

            }
        }

        private void ProcessFiles(string path, int level)
        {
            // Only .tnmb files are divided, although the progress range counts every file in
            // Level0.
            var files = Directory.GetFiles( path, "*.tnmb" );
            foreach (var file in files)
            {
                // A cancel ends only this level's loop; Execute checks again before starting the
                // next level.
                if (RaiseUpdate(++m_folder, string.Format("Processing {0}//{1}", string.Format("Level{0}", level), Path.GetFileName(file))))
                    return;

                var filename = Path.GetFileName(file);
                // The listing is taken once up front, so a file removed after that is skipped.
                if (!File.Exists(file))
                    continue;
                // Entries are matched by bare file name across all levels.
                var index = m_index.Entries.Find(x => x.File == filename);
                // A file whose entry already has sub-entries was divided earlier, so a run after a
                // cancel skips it.
                if (index != null && index.Entries != null && index.Entries.Count > 0)
                    continue;

                var features = BaseMapReader2.Read(file);

                if (index == null)
                {
                    // A file not yet in the index gets an entry built from its features, added to
                    // the shared index.
                    index = features.ToIndexEntry();
                    m_index.Entries.Add(index);
                }

                switch (level)
                {
                    case 0:
                        // Only at level 0 are the returned pieces stored as the entry's
                        // sub-entries; level 0 passes 10 and level 1 passes 3.
                        index.Entries = DivideFilesPlugin.DivideFeatures(features, path,  10, level);
                        break;
                    case 1:
                        DivideFilesPlugin.DivideFeatures(features, path, 3, level);
                        break;
                    // Files at level 2 or above are read but left unchanged and not saved.
                    default:
                        continue;
                }

                // delete the file if there are no items or save changes.
                if (features.Count == 0)
                    File.Delete(file);
                else BaseMapReader2.Save(features, file);
            }
        }

        /// <summary>
        /// This tool has no form; Execute does all the work.
        /// </summary>
        public IForm Load(IController controller)
        {
            return null;
        }
    }
}
