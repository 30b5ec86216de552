/*
 * Loads every file under a folder into the layer tree and mirrors each subfolder as a nested group
 * layer named after it. Execute shows a progress form and stores it in the static s_form, so the
 * recursive OpenFolderInternal can stop between subfolders when the user cancels.
 * OpenFolderInternal is also called by OpenFiles for folders among the chosen paths. It hands each
 * folder's files to OpenFiles.OpenFilesInternal and shares OpenFiles.ChosenPlugins, so a plugin
 * chosen once for an extension is reused across the whole tree.
 */
namespace TalsaTor.Controls
{
    using System;
    using CommonEvents = TalsaTor.Common.EventTopics;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using PrideLix.EventBroker;
    using Core;
    using Common.Properties;
    using Interfaces;
    using PrideLix.Utility;

    /// <summary>
    /// Open a folder of maps and layers
    /// </summary>
    public class OpenFolder : Command<List<ILayer>>
    {
        private readonly bool m_zoomTo;
        private readonly string m_folder;
        private readonly ILayerContainer m_target;
        /// <summary>
        /// Execute sets this from the progress form it starts, and every recursive
        /// OpenFolderInternal call reads it; being static, it is shared across instances.
        /// </summary>
        private static IProgressForm s_form;

        /// <summary>
        /// Open folder
        /// </summary>
        /// <param name="folder">Folder path</param>
        /// <param name="target">Layers container</param>
        /// <param name="zoomTo">Zoom to layers</param>
        public OpenFolder(string folder, ILayerContainer target = null, bool zoomTo = true)
        {
            m_folder = folder;
            m_target = target;
            m_zoomTo = zoomTo;
        }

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

        public override List<ILayer> Execute(IController controller)
        {
            try
            {
                if (StringHelper.IsNullOrEmpty(m_folder))
                {
                    Trace.TraceError("OpenFolder.Execute: folder path is empty");
                    return null;
                }

                // The last argument is the count of all files in the folder and its subfolders,
                // counted before any import starts; for example, a folder with 3 files and a
                // subfolder with 2 more gives 5.
                var progress = new ProgressFormParameters("Opening Folder",
                    "Opening Folder...",
                    m_folder,
                    Resources.FolderOpened,
                    ProgressBarStyle.Marquee,
                     Directory.EnumerateFiles(m_folder, "*", SearchOption.AllDirectories).Count()).ToEventArgs();

                StartProgressForm?.Invoke(this, progress);
                s_form = progress.Form;

                // Only this top call receives the caller's zoomTo; the recursive calls for
                // subfolders use the default false.
                return OpenFolderInternal(controller, m_folder, m_target, m_zoomTo);
            }
            finally
            {
                // This runs on every path, including the empty-path return that happens before the
                // start event is raised.
                StopProgressForm?.Invoke(this, EventArgs.Empty);
            }
        }

        internal static List<ILayer> OpenFolderInternal(IController controller, string folderPath, ILayerContainer target = null, bool zoomTo = false)
        {
            var wasNull = false;
            // When ChosenPlugins starts out null, this call uses a fresh dictionary and the
            // finally block sets it back to null; recursive calls see it as non-null, so only the
            // outermost call resets it.
            if (OpenFiles.ChosenPlugins == null)
            {
                OpenFiles.ChosenPlugins = new Dictionary<string, IImportPlugin>();
                wasNull = true;
            }

            if (StringHelper.IsNullOrEmpty(folderPath))
            {
                Trace.TraceError("OpenFolder.OpenFolderInternal: folder path is empty");
                return null;
            }

            if (!Directory.Exists(folderPath))
            {
                Trace.TraceError("OpenFolder.OpenFolderInternal: folder path \"{0}\" does not exist", folderPath);
                return null;
            }

            var open = new List<ILayer>();

            try
            {
                // build a group layer with the same name as the folder
                var group = new GroupLayer(Path.GetFileName(folderPath)) { Source = folderPath };

                // add to the parent container
                if (controller.Execute(new AddLayer(group, target, false, false, true)) == null) return open;

                // build the hierarchy
                var dirs = Directory.GetDirectories(folderPath);
                // Subfolders are handled depth first, before this folder's files, and each becomes
                // a child of group; a subfolder that fails yields null and is skipped without
                // stopping its siblings.
                foreach (var dir in dirs)
                {
                    // allow cancellation
                    if (s_form != null && s_form.IsCancelled) return open;

                    var opened = OpenFolderInternal(controller, dir, group);
                    if (opened != null)
                        open.AddRange(opened);
                }

                // parse the files
                var files = Directory.GetFiles(folderPath, "*");
                // Because add is false, the files are only imported here, so their layers go into
                // group and not into target.
                var allOpened = OpenFiles.OpenFilesInternal(controller, files, target,  false);

                // add the layers to the group layer folder
                controller.Execute(new AddLayers(group, allOpened, zoomTo));
                if (allOpened != null) open.AddRange(allOpened);
            }
            catch (Exception e)
            {
                Trace.TraceError("OpenFolder.OpenFolderInternal: Error importing \"{0}\":\r\n{1}", folderPath, e);
                return null;
            }
            finally
            {
                if (wasNull) OpenFiles.ChosenPlugins = null;
            }

            return open;
        }
    }
}
