namespace TalsaTor.Controls
{
    using System;
    using CommonEvents = TalsaTor.Common.EventTopics;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Trace = TalsaTor.Trace;
    using System.IO;
    using System.Linq;
    using PrideLix.EventBroker;
    using PluginLib;
    using Core;
    using Common.Properties;
    using Interfaces;
    using System.Windows.Forms;
    using PrideLix.Utility;

    /// <summary>
    /// Open a single file.
    /// </summary>
    public class OpenFile : Command<List<ILayer>>
    {
        /// <summary>
        /// Path of the single file this command opens; it is passed unchanged to the static Execute
        /// overload.
        /// </summary>
        private readonly string m_file;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="file"></param>
        public OpenFile(string file) => m_file = file;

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
        /// Open the file
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public override List<ILayer> Execute(IController controller)
        {
            // The progress form is closed in the finally block, so it goes away even when the
            // inner Execute throws or returns early.
            try
            {
                StartProgressForm?.Invoke(this, new ProgressFormParameters("Opening file", "Opening File...", m_file, Resources.FolderOpened, ProgressBarStyle.Marquee, 100).ToEventArgs());
                return Execute(controller, m_file);
            }
            finally
            {
                StopProgressForm?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns null when the file is missing or opening throws, after showing the error to the
        /// user. An empty list means no plugin was found.
        /// </summary>
        private static List<ILayer> Execute(IController controller, string fileName)
        {
            try
            {
                using (new ActivityTracerScope("Open File"))
                {
                    // Checked before any plugin lookup, so a missing file never raises the Opening
                    // event and never prompts for a plugin choice.
                    if (!File.Exists(fileName))
                    {
                        // can't find the file to import
                        Trace.TraceWarning("OpenFile.Execute: File \"{0}\" does not exist", fileName);
                        controller.UIManager.DisplayError("Error opening " + fileName + "\r\nFile does not exist");
                        return null;
                    }

                    List<ILayer> open = null;

                    // check if file is a map file
                    if (MapFactory.Instance.Extensions.Contains(Path.GetExtension(fileName)))
                    {

                        // open the map, set it active, zoom to extents, etc.
                        IMap map = controller.Execute(new OpenMap(fileName, true, true));
                        // A map file yields the layers of the opened map, or null when OpenMap
                        // returns no map.
                        open = map?.Layers.ToList();
                    }

                    else
                    {
                        // ImportLayers returns an empty list, not null, when no plugin matches, so
                        // an empty import still reaches map creation.
                        open = ImportLayers(controller, fileName);
                        if (open == null)
                            return open;

                        // get an active map or create one
                        IMap map = controller.GetActiveOrCreateMap(Path.GetFileName(fileName));
                        // The imported layers are returned even when no map is available, so the
                        // caller still receives them without their being added.
                        if (map == null)
                        {
                            Trace.TraceError("OpenFile.Execute: map is null when adding layer");
                            // The layers are returned here without being added to any map.
                            return open;
                        }

                        // then add new layer
                        controller.Execute(new AddLayers(map, open, false));

                        // get the plugin used (to determine if it has already zoomed to the extent)
                        var plugin = OpenFiles.GetPluginByExtension(controller, Path.GetExtension(fileName), fileName);

                        // zoom to map extents
                        if (plugin != null && plugin.ID != PluginIDs.MAP_IMPORT_ID) controller.Execute(new ZoomToImportedExtents(open));
                    }

                    // For map files this list reflects the layers of the opened map, not newly
                    // imported ones.
                    return open;
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from a plugin import, ends here. Only e.Message is
                // shown to the user; the full exception goes to the trace log.
                Trace.TraceError("OpenFile.Execute: Error opening file {0}:\r\n{1}", fileName, e);
                controller.UIManager.DisplayError("Error opening " + fileName + ":\r\n" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Import the layers without performing any other actions
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="fileName">File to open</param>
        /// <returns></returns>
        public static List<ILayer> ImportLayers(IController controller, string fileName)
        {
            // Raises FileOpening without checking that the file exists; callers that need that
            // check must do it first.
            Trace.TraceVerbose("OpenFile.ImportLayers: \"{0}\"", fileName);
            FileOpening?.Invoke(null, new StringEventArgs(fileName));

            // Starts as an empty list so that "no plugin" returns an empty list rather than null.
            var open = new List<ILayer>();
            var plugin = OpenFiles.GetPluginByExtension(controller, Path.GetExtension(fileName), fileName);
            if (plugin == null)
            {
                Trace.TraceWarning("OpenFile.ImportLayers: plugin could not be found to import \"{0}\"", fileName);
                return open;
            }

            Trace.TraceVerbose("OpenFile.ImportLayers: using {0}", plugin);

            // Whatever the plugin returns, possibly null, becomes the result. FileOpened is still
            // raised after it.
            open = plugin.Import(controller, fileName,true);

            FileOpened?.Invoke(null, new StringEventArgs(fileName));

            Trace.TraceVerbose("OpenFile.ImportLayers: done");
            return open;
        }
    }
}
