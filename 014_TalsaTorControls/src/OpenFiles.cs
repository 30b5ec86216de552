namespace TalsaTor.Controls
{
    using System;
    using CommonEvents = TalsaTor.Common.EventTopics;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Core;
    using Common.Properties;
    using Interfaces;
    using PrideLix.EventBroker;
    using Geographic;
    using PluginLib;
    using PrideLix.Utility;

    /// <summary>
    /// Open a set of files
    /// </summary>
    public partial class OpenFiles : Command<List<ILayer>>
    {
        // instance variables
        private readonly bool m_zoomTo;
        /// <summary>
        /// Null means the layers are added to the default container chosen by AddLayers.
        /// </summary>
        private readonly ILayerContainer m_target;
        /// <summary>
        /// Not readonly, because Execute replaces it with the dialog selection when it is empty.
        /// </summary>
        private List<string> m_files = new List<string>();

        // static properties
        internal static Dictionary<string, IImportPlugin> ChosenPlugins = new Dictionary<string, IImportPlugin>();
        /// <summary>
        /// These two caches are built once by PromptForFiles and kept for the life of the process,
        /// so plugins loaded later do not show up in the filter.
        /// </summary>
        private static string s_importExtensions = string.Empty;
        private static string s_importFilters = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="files">Files to open</param>
        /// <param name="target">Layer container to add layers to</param>
        /// <param name="zoomTo">Zoom to extent of imported layer</param>
        public OpenFiles(string[] files, ILayerContainer target = null, bool zoomTo = false)
        {
            // A null array leaves the list empty, and Execute then prompts the user for files.
            if (files != null) m_files.AddRange(files);
            m_zoomTo = zoomTo;
            m_target = target;
        }

        /// <summary>
        /// Constructor for single file
        /// </summary>
        /// <param name="file">File to add</param>
        public OpenFiles(string file) => m_files.Add(file);

        /// <summary>
        /// Event published to start progress form
        /// </summary>
        [EventPublication(CommonEvents.Progress.Start)]
        public event EventHandler<ProgressParametersEventArgs> StartProgressForm;


        /// <summary>
        /// Event published to close progress form
        /// </summary>
        [EventPublication(CommonEvents.Progress.End)]
        public event EventHandler StopProgressForm;

        /// <summary>
        /// Event published to update progress form
        /// </summary>
        [EventPublication(CommonEvents.Progress.Update)]
        public static event EventHandler<ProgressEventArgs> UpdateProgressForm;

        /// <summary>
        /// Event published when starting to open a file.
        /// </summary>
        [EventPublication(CommonEvents.File.Opening)]
        public static event EventHandler<StringEventArgs> FileOpening;


        /// <summary>
        /// Event published when file successfully opened.
        /// </summary>
        [EventPublication(CommonEvents.File.Opened)]
        public static event EventHandler<StringEventArgs> FileOpened;


        /// <summary>
        /// Open the file
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public override List<ILayer> Execute(IController controller)
        {
            // re-check the files list
            if (m_files == null || m_files.Count == 0)
                m_files = PromptForFiles(controller);

            // Covers a cancelled dialog (null) as well as an empty selection.
            if (m_files == null || m_files.Count == 0)
            {
                Trace.TraceWarning("OpenFiles.Execute: no files to open");
                return null;
            }

            try
            {
                // Opened before the folder walk, so OpenFolder's cancel check sees only the form
                // it stored itself, not this one.
                StartProgressForm?.Invoke(this, new ProgressFormParameters("Open Files", "Loading files...", "", Resources.FolderOpened, ProgressBarStyle.Blocks, 100).ToEventArgs());
                var open = new List<ILayer>();
                if (m_favorMaps) open.AddRange(OpenMaps(controller));

                // are any of the files folders?  if so open them specially
                var folders = m_files.Where(x => Directory.Exists(x));
                // Each folder goes through OpenFolderInternal, which nests its layers under a
                // group layer named after the folder.
                foreach (var folder in folders)
                    open.AddRange(OpenFolder.OpenFolderInternal(controller, folder));

                // remove the folders from the return list
                string[] rest = m_files.Where(x => !Directory.Exists(x)).ToArray();

                // add is passed as true, so every imported file is added to m_target straight
                // away.
                open.AddRange(OpenFilesInternal(controller, rest, m_target, true));

                // The zoom takes in the layers from folders as well as from loose files.
                if (m_zoomTo && open.Count != 0) controller.Execute(new ZoomToExtents(open.GetExtents()));

                return open;
            }
            catch (Exception e)
            {
                Trace.TraceError("OpenFiles.Execute: Error importing list of files: \r\n{0}", e);
                return null;
            }
            finally
            {
                StopProgressForm?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Open a list of files
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="files">List of files to import</param>
        /// <param name="target">Layers container</param>
        /// <param name="add">Add the imported layers to the display</param>
        /// <param name="zoomTo">Zoom to the imported layers</param>
        /// <returns></returns>
        internal static List<ILayer> OpenFilesInternal(IController controller, string[] files, ILayerContainer target = null, bool add = true, bool zoomTo = false)
        {
            // A null array returns null, while an empty array returns an empty list.
            if (files == null)
            {
                Trace.TraceWarning("OpenFiles.OpenFilesInternal: no files to open");
                return null;
            }

            var open = new List<ILayer>();

            try
            {
                // group them by extension to limit the number of times we have to figure out what plugin to use
                var extGroups = files.GroupBy(x => Path.GetExtension(x));

                foreach (var group in extGroups)
                {
                    var plugin = GetPluginByExtension(controller, group.Key, group.First());
                    if (plugin == null)
                    {
                        // Logs the extension, not a file name; every file in the group is skipped.
                        Trace.TraceWarning("OpenFiles.OpenFilesInternal: Could not open file \"{0}\"", group.Key);
                        continue;
                    }

                    foreach (var file in group)
                    {
                        // Paths that do not exist are skipped silently, without raising any event.
                        if (!File.Exists(file)) continue;
                        FileOpening?.Invoke(null, new StringEventArgs(file));

                        // A cancel from the progress form stops the whole operation but still
                        // returns the layers imported so far.
                        if (!Update(file)) return open;

                        var layers = plugin.Import(controller, file, true);

                        FileOpened?.Invoke(null, new StringEventArgs(file));
                        if (layers == null) continue;
                        // When add is false the layers are only collected, and the caller places
                        // them, as OpenFolderInternal does.
                        if (add) controller.Execute(new AddLayers(target, layers, zoomTo));
                        open.AddRange(layers);
                    }
                }

                return open;
            }
            catch (Exception e)
            {
                Trace.TraceError("OpenFiles.OpenFilesInternal: Error importing list of files: \r\n{0}", e);
                // Any exception drops the partial results; by then earlier layers may already have
                // been added to the display.
                return null;
            }
        }

        private static bool Update(string file)
        {
            // Each call advances the progress by one step for this file; any subscriber may set
            // Cancel.
            var args = new ProgressEventArgs(1, file);
            UpdateProgressForm?.Invoke(null, args);
            return !args.Cancel;
        }

        /// <summary>
        /// Return the plugin which can open this file, searching by the extension first
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="ext"></param>
        /// <param name="file">The file to open, which CanOpen reads; the extension alone when not given</param>
        /// <returns></returns>
        public static IImportPlugin GetPluginByExtension(IController controller, string ext, string file = null)
        {
            // if we already have an entry for this extension, use it
            if (ChosenPlugins.ContainsKey(ext)) return ChosenPlugins[ext];

            // Only Visible plugins that list this extension and also accept it through CanOpen are
            // candidates.
            var plugins = controller.Plugins
                .OfType<IImportPlugin>()
                .Where(x => x.Visible) // remove hidden plugins (i.e. map importer for the splash screen load files)
                .Where(x => ContainsExt(x.Extensions, ext))
                .Where(x => x.CanOpen(file ?? ext)) // some many support, but then specify later that they cannot support
                .ToList();

            // if we just can't find a plugin, give up!
            if (plugins.Count == 0) return null;

            // if we only found one plugin, use that one!
            if (plugins.Count == 1) return plugins.First();

            // if more than one was found, ask the user which one they want to use
            var form = new ChoosePluginForm(plugins.Cast<IPlugin>().ToList());
            // Cancelling the chooser returns null and caches nothing, so the user is asked again
            // for the next file with this extension.
            if (controller.UIManager.ShowDialog(form) != DialogResult.OK) return null;

            // save the choice so that we don't keep asking
            ChosenPlugins.Add(ext, form.Selected as IImportPlugin);
            // Only a choice made among several plugins is cached. A single match is looked up
            // again on every call.
            return form.Selected as IImportPlugin;
        }

        private static bool ContainsExt(List<string> extensions, string ext)
        {
            if (extensions == null || string.IsNullOrEmpty(ext)) return false;
            // This is a substring match against the lower-cased extension, so the case of the
            // entries in Extensions matters.
            return extensions.Any(x => x.Contains(ext.ToLower()));
        }

        private static List<string> PromptForFiles(IController controller)
        {
            // The filter string is built only on the first call. For example, extensions ".shp"
            // and ".kml" give "All files |*.shp;*.kml" followed by each plugin's own filter.
            if (StringHelper.IsNullOrEmpty(s_importExtensions) || StringHelper.IsNullOrEmpty(s_importFilters))
            {
                var plugins = controller.Plugins.OfType<IImportPlugin>().Where(x => x.Visible);
                var exts =
                    plugins.Where(x => !StringHelper.IsNullOrEmpty(x.Filter))
                        .Where(x => !x.Extensions.Contains("*.*"))
                        .OrderBy(x => x.Priority)
                        .SelectMany(x => x.Extensions)
                        .Select(x => "*" + x)
                        .ToList();
                s_importExtensions = string.Join(";", exts);

                IEnumerable<string> filters = plugins.Where(x => !StringHelper.IsNullOrEmpty(x.Filter))
                    .Where(x => !x.Extensions.Contains("*.*"))
                    .OrderBy(x => x.Priority)
                    .Select(x => x.Filter)
                    .Prepend("All files |" + s_importExtensions);

                // prepend all files
                s_importFilters = string.Join("|", filters);
            }

            // Multiselect lets the user import several files in one step.
            using (var dlg = new OpenFileDialog
            {
                Title = "Import Map Data",
                Filter = s_importFilters,
                Multiselect = true
            })
            {
                // A cancelled dialog returns null, and Execute then logs and returns null.
                if (dlg.ShowDialog(controller.MainForm) != DialogResult.OK) return null;
                return dlg.FileNames.ToList();
            }
        }
    }
}
