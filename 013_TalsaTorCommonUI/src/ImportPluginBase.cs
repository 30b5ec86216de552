using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using PrideLix.EventBroker;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Common;
using TalsaTor.PluginLib;
using DialogResult = System.Windows.Forms.DialogResult;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// Base class for implementing an Import Plugin
    /// </summary>
    /// <seealso cref="TalsaTor.PluginLib.PluginBase" />
    /// <seealso cref="TalsaTor.Interfaces.IImportPlugin" />
    public abstract class ImportPluginBase : PluginBase, IImportPlugin, IHandleProgress
    {
        #region Properties

        /// <summary>
        /// Gets or sets whether we should ask if we want to select multiple files.
        /// </summary>
        /// <value><c>true</c> if [select multiple]; otherwise, <c>false</c>.</value>
        protected bool SelectMultiple { get; set; } = false;

        /// <summary>
        /// Gets or sets whether we should prompt for a filename if the connection is empty to begin with.
        /// </summary>
        /// <value><c>true</c> if [prompt for connection]; otherwise, <c>false</c>.</value>
        protected bool PromptForConnection { get; set; } = true;

        /// <summary>
        /// Gets the filter for the file types this plugin opens.
        /// </summary>
        /// <value>The filter.</value>
        /// <example><c>"Shape file (*.shp)|*.SHP"</c></example>
        public virtual string Filter { get; protected set; } = string.Empty;

        /// <summary>
        /// Gets the file extensions supported by this loader.
        /// </summary>
        /// <value>The extensions.</value>
        public virtual  List<string> Extensions { get; protected set; } = new List<string>();

        /// <summary>
        /// Gets or sets whether the plugin is visible through the user interface.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public virtual bool Visible { get; protected set; } = true;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportPluginBase"/> class.
        /// </summary>
        /// <param name="id">The string identifying this plugin</param>
        /// <param name="name">The textual name of the plugin</param>
        /// <param name="description">The extended description for this plugin.</param>
        public ImportPluginBase(string id, string name, string description) : base(id, name, description)
        {
        }
        #endregion
        #region Events
        /// <summary>
        /// Occurs when [start progress].
        /// </summary>
        // ReSharper disable once EventNeverSubscribedTo.Global
        [EventPublication("event:Progress/Start")]
        public event EventHandler<ProgressParametersEventArgs> StartProgress;

        /// <summary>
        /// Occurs when [update progress].
        /// </summary>
        // ReSharper disable once EventNeverSubscribedTo.Global
        [EventPublication("event:Progress/Update")]
        public event EventHandler<ProgressEventArgs> UpdateProgress;

        /// <summary>
        /// Occurs when [end progress].
        /// </summary>
        // ReSharper disable once EventNeverSubscribedTo.Global
        [EventPublication("event:Progress/End")]
        public event EventHandler EndProgress;

        #endregion
        #region Methods

        /// <summary>
        /// Raises the <see cref="StartProgress"/> event using the specified parameters
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        private IProgressForm RaiseStartProgress(IProgressFormParameters parameters)
        {
            // The subscriber to event:Progress/Start supplies the form through args.Form. m_ref
            // counts starts not yet matched by RaiseStopProgress. It rises even when no form comes
            // back, so every start must be paired with exactly one stop. A later start replaces
            // m_form.
            var args = parameters.ToEventArgs();
            StartProgress?.Invoke(this, args);
            m_form = args?.Form;
            ++m_ref;
            return m_form;
        }

        /// <summary>
        /// Raises the <see cref="UpdateProgress"/> event using the specified <see cref="ProgressEventArgs"/> 
        /// </summary>
        /// <param name="value">The amount of progress to report</param>
        /// <param name="message">The message to report to the user</param>
        /// <returns>The value of the <see cref="ProgressEventArgs.Cancel"/> property of the event arguments</returns>
        protected bool RaiseUpdateProgress(int value, string message = null)
        {
            var e = new ProgressEventArgs(value, message);
            UpdateProgress?.Invoke(this, e);
            return e.Cancel;
        }
        /// <summary>
        /// Raises the <see cref="UpdateProgress"/> event using the specified <see cref="ProgressEventArgs"/> 
        /// </summary>
        /// <param name="args">The args to report progress with</param>
        /// <returns>The value of the <see cref="ProgressEventArgs.Cancel"/> property of the event arguments</returns>
        protected bool RaiseUpdateProgress(ProgressEventArgs args)
        {
            UpdateProgress?.Invoke(this, args);
            ProgressEventArgs progress = args;
            return progress.Cancel;
        }

        /// <summary>
        /// Raises the <see cref="EndProgress"/> event
        /// </summary>
        protected void RaiseStopProgress()
        {
            // Ignores a stop that has no matching start, so m_ref never goes below zero.
            // EndProgress is raised for every matched stop, but m_form is cleared only when the
            // count returns to zero.
            if (m_ref == 0)
                return;
            EndProgress?.Invoke(this, EventArgs.Empty);
            if (--m_ref == 0)
                m_form = null;
        }
        #endregion
        #region Overridables
        /// <summary>
        /// Checks to see if this plugin supports the file type of <paramref name="connection" />.
        /// </summary>
        /// <param name="connection">The name of the file to open.</param>
        /// <returns>
        /// True if this Import / Export plugin supports the specified filename and extension
        /// </returns>
        public virtual bool CanOpen(string connection)
        {
            // With no extensions this plugin claims no file at all.
            if (Extensions.Count == 0)
                return false;

            // Null or empty is rejected before Path.GetExtension is called.
            if (connection.IsNullOrEmpty())
                return false;

            var ext = Path.GetExtension(connection).ToLower();

            if (ext.IsNullOrEmpty())
                return false;

            // Entries are matched by case-sensitive substring against the lower-cased extension,
            // which keeps its dot. For "Data.SHP" ext is ".shp", so the entries ".shp" and "*.shp"
            // match and ".SHP" does not.
            return Extensions.Any(x => x.Contains(ext));
        }

        /// <summary>
        /// Imports the file using this plugin
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="showUI">if set to <c>true</c> uses the UI to show progress and some errors.</param>
        /// <param name="connection">The filename of the file to import.</param>
        /// <returns>A list of layers containing the imported data.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="controller"/></exception>
        public virtual List<ILayer> Import(IController controller, string connection = "", bool showUI = true)
        {
            if (controller == null)
                throw new ArgumentNullException(nameof(controller));

            // The file dialog appears only when all three conditions hold. An empty connection
            // with showUI false goes to ImportInternal unchanged.
            if (connection.IsNullOrEmpty() && PromptForConnection && showUI)
                return ImportPromptForConnection(controller);

            // Without UI there is no progress form and no catch, so exceptions from ImportInternal
            // reach the caller.
            if (!showUI)
                return ImportInternal(controller, connection, false);

            return ImportWithUI(controller, connection);
        }

        /// <summary>
        /// Import the file with UI displayed to the user.
        /// </summary>
        /// <param name="controller">The controller implementing the features.</param>
        /// <param name="connection">The connection name. Could be a filename.</param>
        /// <returns>A list of imported layers.</returns>
        /// <remarks>This method exists so we can override it if we want to test <see cref="ImportInternal"/></remarks>
        protected virtual List<ILayer> ImportWithUI(IController controller, string connection)
        {
            // RaiseStartProgress sits inside the try so the finally always pairs it with one
            // RaiseStopProgress. Failures are shown to the user and return null, which callers can
            // tell apart from an empty list.
            try
            {
                // set up a generic progress event arg
                RaiseStartProgress(new ProgressFormParameters(((IDBase)this).Name, Description, string.Format(connection.IsNullOrEmpty() ? string.Empty : "Importing \"{0}\"", connection)
                    , Icon, ProgressBarStyle.Blocks, 100));

                return ImportInternal(controller, connection, true);
            }
            catch (ImportException err)
            {
                // ImportException messages are shown alone. Other exceptions get a prefix and are
                // passed along with the message.
                Controller.UIManager.DisplayError(err.Message);
                return null;
            }
            catch (Exception err)
            {
                Controller.UIManager.DisplayError(err, "Error importing file : {0}", err.Message);
                return null;
            }
            finally
            {
                RaiseStopProgress();
            }
        }

        /// <summary>
        /// Prompts for the connection (filename) to use.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <returns>List&lt;ILayer&gt;.</returns>
        protected virtual List<ILayer> ImportPromptForConnection(IController controller)
        {
            string[] fileNames = new string[] { };
            var d = new OpenFileDialog
            {
                Title = Description,
                DefaultExt = Extensions.GetExt(),
                Filter = Filter,
                Multiselect = SelectMultiple
            };

            using (d)
            {
                // prompt for the file name
                if (d.ShowDialog(controller.MainForm) != DialogResult.OK)
                    return null;

                fileNames = d.FileNames;
            }

            // Cancelling the dialog returns null above. An OK with no files gives an empty list.
            if (fileNames == null || fileNames.Length == 0)
                return new List<ILayer>();


            // A single file goes back through Import, now with a connection, so it gets its own
            // progress form through ImportWithUI.
            if (fileNames.Length == 1)
                return Import(controller, fileNames[0]);

            return ImportMultipleFiles(controller, fileNames);

        }

        /// <summary>
        /// One progress form covers the whole batch. A failing file is recorded and the loop moves
        /// on, so later files still import.
        /// </summary>
        private List<ILayer> ImportMultipleFiles(IController controller, string[] fileNames)
        {
            var messageBuilder = new StringBuilder();
            try
            {
                // set up a generic progress event arg
                RaiseStartProgress(new ProgressFormParameters(((IDBase)this).Name, Description, $"Importing {fileNames.Length} files"
                    , Icon, ProgressBarStyle.Blocks, 100));


                var layers = new List<ILayer>();

                foreach (var fileName in fileNames)
                {
                    // -1 only puts the file name on the label. A true result means the form was
                    // cancelled; the layers imported so far are still returned.
                    if (RaiseUpdateProgress(-1, Path.GetFileName(fileName)))
                    {
                        break;
                    }

                    try
                    {
                        // ui takes its default of true here. No progress form is started per file.
                        var list = ImportInternal(controller, fileName);

                        // A null result counts as a failure for that file.
                        if (list == null)
                            messageBuilder.AppendFormat("Error importing {0}", fileName);
                        else
                            layers.AddRange(list);
                    }
                    catch (Exception err)
                    {
                        messageBuilder.AppendFormat("Error importing {0}:\r\n{1}", fileName, err.Message);
                    }
                }

                // All collected errors are shown in one message after the loop.
                if (messageBuilder.Length > 0)
                    Controller.UIManager.DisplayError(messageBuilder.ToString());

                return layers;
            }
            catch (Exception err)
            {
                // An error outside the per-file handling discards the layers collected so far and
                // returns null.
                Controller.UIManager.DisplayError(err, "Error importing files");
                return null;
            }
            finally
            {
                RaiseStopProgress();
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the progress form.
        /// </summary>
        public virtual int Maximum
        {
            // Without a form, Maximum reads as 100 and writes are dropped.
            get => ((IProgressFormParameters)m_form)?.Maximum ?? 100;
            set
            {
                if (m_form != null) 
                    ((IProgressFormParameters)m_form).Maximum = value;
            }
        }

        /// <summary>
        /// Gets if the progress bar is canceled.
        /// </summary>
        /// <value><c>true</c> if the progress form was cancelled; otherwise, <c>false</c>.</value>
        public bool IsCancelled => m_form?.IsCancelled ?? false;

        /// <summary>
        /// Displays a message for the user to let them know what is currently going on in the system
        /// </summary>
        /// <param name="value">The amount of progress to report.</param>
        /// <param name="message">The message to report to the user.</param>
        /// <remarks>
        /// If value is zero, or if we're at the maximum, or if the progress bar is in marquee mode, we don't increment.
        /// <para>If the button is cancelled, no work will be done and this function will return true.</para>
        /// </remarks>
        // ReSharper disable once MemberCanBeProtected.Global
        public bool Increment(int value, string message = null)
        {
            // Goes straight to the form, not through the UpdateProgress event. With no form, or
            // one that is not an IHandleProgress, it returns false and the caller carries on.
            return Progress?.Increment(value, message) ?? false;
        }


        /// <summary>
        /// Displays a message for the user to let them know what is currently going on in the system
        /// </summary>
        /// <param name="percent">The progress as a number between 0 and 100</param>
        /// <param name="message">The message to report to the user</param>
        /// <remarks>If we're at the maximum or if the progress bar is in marquee mode, we don't handle the increment
        /// <para>If the button is cancelled, no work will be done and this function will return true</para></remarks>
        public bool ReportProgress(int percent, string message = null) => RaiseUpdateProgress(percent, message);

        /// <summary>
        /// Displays a message for the user to let them know what is currently going on in the system
        /// </summary>
        /// <param name="percent">Represents the progress from 0.0 to 1.0</param>
        /// <param name="message">The message to report to the user</param>
        /// <remarks>If we're at the maximum or if the progress bar is in marquee mode, we don't handle the increment
        /// <para>If the button is cancelled, no work will be done and this function will return true</para></remarks>
        // ReSharper disable once MemberCanBeProtected.Global
        public bool ReportProgress(double percent, string message = null) => Progress?.ReportProgress(percent, message) ?? false;

        /// <summary>
        /// Gets the <see cref="IHandleProgress" /> associated with this plugin
        /// </summary>
        protected IHandleProgress Progress => m_form as IHandleProgress;

        #endregion

        #region Override
        /// <summary>
        /// Imports the file using this plugin. This method is used by all Import methods that show the UI.
        /// </summary>
        /// <param name="connection">The name of the file to import.</param>
        /// <param name="controller">The controller which is running the operations.</param>
        /// <param name="ui">if set to <c>true</c> use the UI to show progress and some errors.</param>
        /// <returns>A list of layers containing the imported data.</returns>
        protected abstract List<ILayer> ImportInternal(IController controller, string connection, bool ui = true);
        /// <summary>
        /// m_form holds a single form per plugin instance. m_ref tracks how many starts share it.
        /// </summary>
        private int m_ref = 0;
        private IProgressForm m_form;
        #endregion

    }
}
