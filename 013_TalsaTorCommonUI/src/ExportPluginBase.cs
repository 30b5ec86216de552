/*
 * Base class for export plugins. Export finds the active map and its window, asks for a target
 * file and for layers when they are not given, then runs the subclass's ExportInternal inside a
 * progress scope. When no connection is given, the layers are parked in m_promptLayers and a save
 * dialog is shown. Export is then called again with the chosen file, so the second pass skips the
 * file prompt. Progress start and end events go out through the event broker, and the form a
 * subscriber returns backs the IHandleProgress members until the matching end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;
using PrideLix.Utility;

namespace TalsaTor.CommonUI
{
    public abstract class ExportPluginBase : PluginBase, IExportPlugin, IHandleProgress
    {
        /// <summary>
        /// When true, an Export call without a connection shows a save dialog instead of exporting.
        /// </summary>
        protected bool PromptForConnection { get; set; } = true;

        public virtual string Filter { get; protected set; } = string.Empty;

        /// <summary>
        /// Only the first entry is used, to build the save dialog's default extension and suggested
        /// file name.
        /// </summary>
        public virtual List<string> Extensions { get; protected set; } = new List<string>();

        /// <summary>
        /// When not Guid.Empty and the active layer is not a container, the layer plugin with this
        /// ID decides which layer type is gathered for export.
        /// </summary>
        public virtual Guid LayerID { get; protected set; } = Guid.Empty;

        public bool PromptForLayers { get; protected set; } = true;

        public virtual bool Visible { get; protected set; } = true;

        /// <summary>
        /// Runs inside the progress scope opened by ExportWithUI; its result becomes Export's
        /// result, and any exception it throws is shown to the user and turned into false.
        /// </summary>
        protected abstract bool ExportInternal(IController controller, string connection, IList<ILayer> layers);

        public ExportPluginBase(string id, string name, string description)
          : base(id, name, description) { }

        public IMap Map { get; protected set; }

        public IMapView View { get; set; }

        private IProgressForm m_form;
        /// <summary>
        /// Counts progress starts that have not yet ended. m_form is dropped only when this count
        /// returns to zero, so after a nested start and end the most recently started form stays in
        /// place until the outer end.
        /// </summary>
        private int m_ref = 0;
        /// <summary>
        /// Layers given to Export while the save dialog is shown, passed on with the chosen file.
        /// </summary>
        protected IList<ILayer> m_promptLayers;
        #region IHandleProgress Events and Methods

        /// <summary>
        /// This event is raised when StartProgress is called
        /// </summary>
        [PrideLix.EventBroker.EventPublication("event:Progress/Start")]
        public event System.EventHandler<ProgressParametersEventArgs> StartProgress;

        /// <summary>
        /// This event is raised when UpdateProgress is called
        /// </summary>
        [PrideLix.EventBroker.EventPublication("event:Progress/Update")]
        public event System.EventHandler<ProgressEventArgs> UpdateProgress;

        /// <summary>
        /// This event is raised when EndProgress is called
        /// </summary>
        [PrideLix.EventBroker.EventPublication("event:Progress/End")]
        public event System.EventHandler EndProgress;

        /// <summary>
        /// Raises the start event and then records the Form found in the args, so a subscriber can
        /// supply the progress form; the count rises even when no form comes back.
        /// </summary>
        private IProgressForm RaiseStartProgress(IProgressFormParameters parameters)
        {
            var e = parameters.ToEventArgs();
            StartProgress?.Invoke(this, e);
            m_form = e?.Form;
            m_ref++;
            return m_form;
        }

        /// <summary>
        /// Returns the Cancel flag as the Update subscribers left it, which lets a handler ask the
        /// export to stop.
        /// </summary>
        protected bool RaiseUpdateProgress(int value, string message = null)
        {
            var e = new ProgressEventArgs(value, message);
            UpdateProgress?.Invoke(this, e);
            return e.Cancel;
        }

        protected bool RaiseUpdateProgress(ProgressEventArgs args)
        {
            UpdateProgress?.Invoke(this, args);
            return args.Cancel;
        }

        /// <summary>
        /// Raises the end event on every call, but clears m_form only when the last open start is
        /// closed.
        /// </summary>
        private void RaiseStopProgress()
        {
            EndProgress?.Invoke(this, EventArgs.Empty);
            if (--m_ref == 0)
                m_form = null;
        }

        /// <summary>
        /// Null when no progress is running or when the received form does not implement
        /// IHandleProgress; every progress member below falls back on that case.
        /// </summary>
        protected IHandleProgress Progress { get => m_form as IHandleProgress; }
        #endregion

        public virtual int Maximum
        {
            // Reads as int.MinValue while there is no progress form, and a set is ignored then.
            get { return Progress == null ? int.MinValue : Progress.Maximum; }
            set { if (Progress != null) Progress.Maximum = value; }
        }

        public bool IsCancelled => Progress?.IsCancelled == true;

        #region IHandleProgress Methods

        /// <summary>
        /// Forwards to the current form; without one, the comparison with true turns the null into
        /// false.
        /// </summary>
        public bool Increment(int value, string message = null)
        {
            return Progress?.Increment(value, message) == true;
        }

        public bool ReportProgress(int percent, string message = null)
        {
            return Progress?.ReportProgress(percent, message) == true;
        }

        public bool ReportProgress(double percent, string message = null)
        {
            return Progress?.ReportProgress(percent, message) == true;
        }
        #endregion

        /// <summary>
        /// Uses the plugin's own Controller for the map and window lookups, and throws
        /// ExportException when either is missing, before any prompt appears.
        /// </summary>
        public bool Export(IController controller, string connection = null, IList<ILayer> layers = null)
        {
            Map = Controller.Maps.Active;
            if (Map == null)
                throw new ExportException("Could not find an active map");

            View = Controller.UIManager.FindWindow(Map) as IMapView;
            if (View == null)
                throw new ExportException("Could not find an open map window");

            // First pass without a target: the given layers are kept for the dialog step, which
            // calls back into Export with the chosen file.
            if (connection.IsNullOrEmpty() && PromptForConnection)
            {
                m_promptLayers = layers;
                return ExportPromptForConnection();
            }
            // Layers are gathered only when none were given. A null result means the user
            // cancelled the layer dialog, so nothing is exported.
            if (layers == null && PromptForLayers)
            {
                layers = GetLayersForExport(controller);
                if (layers == null)
                    return false;
                return ExportWithUI(controller, connection, layers);
            }

            return ExportWithUI(controller, connection, layers);
        }

        /// <summary>
        /// Wraps ExportInternal in a progress scope of 100 block steps. The finally raises the end
        /// event whether ExportInternal returns or throws, and both catch paths report to the user
        /// and return false instead of rethrowing.
        /// </summary>
        bool ExportWithUI(IController controller, string connection = "", IList<ILayer> layers = default)
        {
            try
            {
                RaiseStartProgress(new ProgressFormParameters(
                  Name,
                  Description,
                  (connection.IsNullOrEmpty() ? "" : "Exporting \"" + connection + "\""),
                  Icon,
                  ProgressBarStyle.Blocks,
                  100));

                return ExportInternal(controller, connection, layers);
            }
            catch (ImportException ex)
            {
                // An ImportException shows only its message; any other exception is shown with its
                // details under a general export error text.
                Controller.UIManager.DisplayError(ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                Controller.UIManager.DisplayError(ex, "Error exporting file : {0}", ex.Message);
                return false;
            }
            finally
            {
                RaiseStopProgress();
            }
        }

        /// <summary>
        /// Takes the parked layers and clears the field so they do not carry into a later export,
        /// then suggests the active map's name with the first extension. Example: Extensions
        /// [".gpx"] and a map named Trip give the extension "*.gpx", which becomes "gpx" for
        /// ChangeExtension and the suggested name Trip.gpx.
        /// </summary>
        protected virtual bool ExportPromptForConnection()
        {
            var layers = m_promptLayers;
            m_promptLayers = null;
            var ext = Extensions.GetExt();
            string fileName = string.Empty;
            using (var dlg = new SaveFileDialog
            {
                Title = Description,
                DefaultExt = ext,
                Filter = Filter,
                FileName = System.IO.Path.ChangeExtension(Controller.Maps.Active.Name, ext.Replace("*.", "")),
            })
            {
                // Cancelling the dialog returns false without reaching ExportInternal.
                if (dlg.ShowDialog(Controller.MainForm) != DialogResult.OK)
                    return false;
                fileName = dlg.FileName;
            }
            // Now that a file name is given, this second Export pass moves on to the layer step
            // instead of prompting again.
            return Export(Controller, fileName, layers);
        }

        /// <summary>
        /// Returns null only when the user cancels the tree dialog. Otherwise the list starts as
        /// every layer of the map, and that list stays unless a container or LayerID rule replaces
        /// it.
        /// </summary>
        List<ILayer> GetLayersForExport(IController controller)
        {
            var result = Map.Layers.ToList();
            if (Map.Layers.Active is ILayerContainer container)
            {
                // An empty container is exported by itself; a container with children opens a tree
                // dialog so the user can pick layers inside it.
                if (container.Layers.Count == 0)
                    result = new List<ILayer> { Map.Layers.Active };
                else
                {
                    var treeView = new LayersTreeViewForm(container);
                    if (controller.UIManager.ShowDialog(treeView) != DialogResult.OK)
                        return null;

                    result = treeView.SelectedLayers;
                }
            }
            else
            {
                // For a plain active layer with LayerID set, the matching layer plugin's
                // CreatesType selects the map's layers of that type. If no plugin has that ID, the
                // full list is kept.
                if (LayerID != Guid.Empty)
                {
                    var layerExport = controller.Plugins.OfType<TalsaTor.Interfaces.ILayerPlugin>().FirstOrDefault(x => x.ID == LayerID);
                    if (layerExport == null)
                        return result;

                    var typename = layerExport.CreatesType;
                    result = Map.Layers.Active is ILayerContainer lc ? lc.GetLayersByTypeCreated(typename) : Map.GetLayersByTypeCreated(typename);
                }
            }

            return result;
        }
    }
}
