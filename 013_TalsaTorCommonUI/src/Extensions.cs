/*
 * Extension helpers for the common UI. They dock and undock child controls along with their shown
 * and closing notifications, copy settings into and out of progress forms, and centre dialogs.
 * They also find and use the GPX and KML plugins by ID, and translate standard message box icon
 * and button values into the application's message form values and icons. ExportPluginBase uses
 * GetExt to build its save dialog's extension.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.CommonUI
{
    public static class Extensions
    {
        /// <summary>
        /// Make adjust the client size of a textbox (horizontally) to 
        /// fit all the text typed in.
        /// </summary>
        /// <param name="textBox">The textbox to resize</param>
        public static void AutoSize(this TextBox textBox)
        {
            Size size = TextRenderer.MeasureText(textBox.Text, textBox.Font);
            // The height gets 2 pixels more than the measured text. Because ClientSize is set, the
            // textbox borders come on top of this size.
            textBox.ClientSize = new Size(size.Width, size.Height + 2);
        }

        /// <summary>
        /// Add a control to this form
        /// </summary>
        /// <param name="form">The form</param>
        /// <param name="control">The control to add</param>
        public static void AddControl(this Control form, Control control)
        {
            // Adding the same control twice does nothing, so its Shown notification is raised only
            // on the first add.
            if (form == null || control == null ||
                form.Controls.Contains(control))
                return;

            // A controllable host passes its controller to a controllable child before the child
            // is added and shown.
            if (form is IControllable controllable)
                (control as IControllable)?.SetController(controllable.Controller);

            try
            {
                // Layout is suspended while the child is docked to fill and added, then resumed
                // with an immediate layout pass, so the child has its final size before
                // RaiseShown.
                form.SuspendLayout();
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.ResumeLayout(true);
                (control as IDockControl)?.RaiseShown(form, EventArgs.Empty);
                // BringToFront acts on the host, not on the added child.
                form.BringToFront();
            }
            catch (Exception ex)
            {
                // Failures are traced and swallowed; the caller gets no sign that the control was
                // not added.
                Trace.TraceError("CommonUI.Extensions.AddControl: Error\r\n{0}", ex);
            }
        }

        /// <summary>
        /// Remove a control from this form
        /// </summary>
        /// <param name="form">The form</param>
        /// <param name="control">The control to remove</param>
        public static void RemoveControl(this Control form, Control control)
        {
            // Null arguments are ignored. Otherwise the child is told it is closing, removed if
            // present, then told it has closed, both times with UserClosing. This happens even
            // when the child was not in the host or the removal threw.
            if (form == null || control == null)
                return;

            (control as IDockControl)?.RaiseClosing(form, new FormClosingEventArgs(CloseReason.UserClosing, false));
            try
            {
                if (form.Controls.Contains(control))
                    form.Controls.Remove(control);
            }
            catch (Exception ex)
            {
                Trace.TraceError("CommonUI.Extensions.RemoveControl: Error\r\n{0}", ex);
            }
            (control as IDockControl)?.RaiseClosed(form, new FormClosedEventArgs(CloseReason.UserClosing));
        }

        /// <summary>
        /// Copies every parameter into the form through InvokeIfRequired on its ISynchronizeInvoke
        /// side, and returns the same form so calls can be chained.
        /// </summary>
        public static IProgressForm Initialize(this IProgressForm form, IProgressFormParameters parameters)
        {
            if (form == null)
                throw new ArgumentNullException(nameof(form));
            if (parameters == null)
                throw new ArgumentNullException(nameof(parameters));

            (form as ISynchronizeInvoke).InvokeIfRequired(x =>
            {
                form.Title = parameters.Title;
                form.Icon = parameters.Icon;
                form.Image = parameters.Image;
                // An empty primary label falls back to the title, the same rule Parameters uses
                // when reading a form back.
                form.PrimaryLabel = parameters.PrimaryLabel.IsNullOrEmpty() ? parameters.Title : parameters.PrimaryLabel;
                form.SecondaryLabel = parameters.SecondaryLabel;
                form.Minimum = parameters.Minimum;
                form.Maximum = parameters.Maximum;
                form.ShowCancelButton = parameters.ShowCancelButton;
                form.Style = parameters.Style;
                form.Value = parameters.Value;
            });
            return form;
        }

        /// <summary>
        /// Takes a snapshot of a form's current settings in the shape Initialize accepts. It reads
        /// the properties directly rather than through InvokeIfRequired.
        /// </summary>
        public static IProgressFormParameters Parameters(this IProgressForm form)
        {
            return new ProgressFormParameters
            {
                Title = form.Title,
                Icon = form.Icon,
                Image = form.Image,
                PrimaryLabel = form.PrimaryLabel.IsNullOrEmpty() ? form.Title : form.PrimaryLabel,
                SecondaryLabel = form.SecondaryLabel,
                Minimum = form.Minimum,
                Maximum = form.Maximum,
                ShowCancelButton = form.ShowCancelButton,
                Style = form.Style,
                Value = form.Value,
            };
        }

        /// <summary>
        /// Center the given Form to the MainForm.
        /// </summary>
        /// <param name="form">The form to center</param> 
        public static void CenterInMainWindow(this Form form)
        {
            // The first entry of Application.OpenForms is taken as the main window to centre on.
            Form owner = Application.OpenForms[0];
            if (form == null)
                return;
            // center our form on the given bounds
            var b = owner.DesktopBounds;
            // Centres on the owner's desktop bounds. Example: an owner at X 100 with width 800 and
            // a form 400 wide gives Left = 100 + (800 - 400) / 2 = 300. A form wider than its
            // owner gets a Left to the owner's left.
            form.InvokeIfRequired(x =>
            {
                form.Left = b.X + (b.Width - form.Width) / 2;
                form.Top = b.Y + (b.Height - form.Height) / 2;
            });
        }

        /// <summary>
        /// Returns the first extension with a leading * added when absent, so ".gpx" becomes
        /// "*.gpx" and "*.kml" stays as it is. An empty list gives null, and an empty first entry
        /// is returned unchanged.
        /// </summary>
        internal static string GetExt(this System.Collections.Generic.List<string> extensions)
        {
            string result = extensions.FirstOrDefault();
            if (!result.IsNullOrEmpty() && !result.StartsWith("*"))
                result = "*" + result;
            return result;
        }

        /// <summary>
        /// These three helpers look up the GPX and KML import and export plugins by their fixed IDs
        /// in the controller's plugin list.
        /// </summary>
        public static IImportPlugin GetGpxImport(this IController controller)
            => controller.Plugins.GetPlugin<IImportPlugin>(PluginIDs.GPX_IMPORT_ID);

        public static IExportPlugin GetGpxExport(this IController controller)
            => controller.Plugins.GetPlugin<IExportPlugin>(PluginIDs.GPX_EXPORT_ID);

        public static IImportPlugin GetKmlImport(this IController controller)
            => controller.Plugins.GetPlugin<IImportPlugin>(PluginIDs.KML_IMPORT_ID);

        /// <summary>
        /// Export the given Layer using the GPX Export plugin.
        /// </summary>
        /// <param name="controller">The controller</param>
        /// <param name="gpxFile">The filename for the GPX file</param>
        /// <param name="features">The layer to export</param>
        /// <returns>True if the file was exported, otherwise false</returns>
        public static bool ExportToGpx(this IController controller, string gpxFile, ILayer features)
        {
            // Each failed precondition is traced and answered with false rather than an exception.
            if (controller == null)
            {
                Trace.TraceWarning("ExportToGpx: Controller is null");
                return false;
            }
            if (string.IsNullOrEmpty(gpxFile))
            {
                Trace.TraceWarning("ExportToGpx: gpdFile is null or empty");
                return false;
            }
            var plugin = controller.GetGpxExport();
            if (plugin == null)
            {
                Trace.TraceError("ExportToGpx: Error finding GPX import plugin");
                return false;
            }
            // A "Progress" field set to false is added only for this call and removed after Export
            // returns.
            plugin.Fields.AddField("Progress", false);
            var layers = new System.Collections.Generic.List<ILayer>{ features };
            // The file name and a one-layer list are both given, so an exporter built on
            // ExportPluginBase shows neither its save dialog nor its layer selection.
            bool result = plugin.Export(controller, gpxFile, layers.ToList());
            plugin.Fields.Remove("Progress");
            return result;
        }

        /// <summary>
        /// Icons not listed, including None, map to None. Hand, Stop, Asterisk and Exclamation
        /// share values with Error, Information and Warning, so they map as well.
        /// </summary>
        public static MessageFormIcons ToMFI(this MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Information:
                    return MessageFormIcons.Information;
                case MessageBoxIcon.Warning:
                    return MessageFormIcons.Warning;
                case MessageBoxIcon.Question:
                    return MessageFormIcons.Question;
                case MessageBoxIcon.Error:
                    return MessageFormIcons.Error;
            }
            return MessageFormIcons.None;
        }

        /// <summary>
        /// Three-button and retry layouts fold onto two-button forms: YesNoCancel and RetryCancel
        /// become YesNo, AbortRetryIgnore becomes OKCancel, and anything not listed becomes OK.
        /// </summary>
        public static MessageFormButtons ToMFB(this MessageBoxButtons button)
        {
            switch (button)
            {
                case MessageBoxButtons.OK:
                    return MessageFormButtons.OK;
                case MessageBoxButtons.OKCancel:
                    return MessageFormButtons.OKCancel;
                case MessageBoxButtons.YesNoCancel:
                    return MessageFormButtons.YesNo;
                case MessageBoxButtons.YesNo:
                    return MessageFormButtons.YesNo;
                case MessageBoxButtons.AbortRetryIgnore:
                    return MessageFormButtons.OKCancel;
                case MessageBoxButtons.RetryCancel:
                    return MessageFormButtons.YesNo;
            }
            return MessageFormButtons.OK;
        }

        /// <summary>
        /// Loads a 64x64 icon from embedded resources by name. Stop also matches Error and Hand
        /// because they share a value, and None yields null.
        /// </summary>
        public static System.Drawing.Icon GetIcon(this MessageBoxIcon messageBoxIcon)
        {
            switch (messageBoxIcon)
            {
                case MessageBoxIcon.Stop: // Hand:
                    return IconHelper.GetIconFromEmbeddedResource("Error", new Size(64, 64));
                case MessageBoxIcon.Information: //Asterisk:
                    return IconHelper.GetIconFromEmbeddedResource("Information", new Size(64, 64));
                case MessageBoxIcon.Question:
                    return IconHelper.GetIconFromEmbeddedResource("Question", new Size(64, 64));
                case MessageBoxIcon.Warning: //Exclamation:
                    return IconHelper.GetIconFromEmbeddedResource("Warning", new Size(64, 64));
            }
            return null;
        }

        /// <summary>
        /// Uses the same resource names and size as the MessageBoxIcon overload; None and values
        /// not listed yield null.
        /// </summary>
        public static System.Drawing.Icon GetIcon(this MessageFormIcons messageFormIcon)
        {
            switch (messageFormIcon)
            {
                case MessageFormIcons.Error:
                    return IconHelper.GetIconFromEmbeddedResource("Error", new Size(64, 64));
                case MessageFormIcons.Information:
                    return IconHelper.GetIconFromEmbeddedResource("Information", new Size(64, 64));
                case MessageFormIcons.Question:
                    return IconHelper.GetIconFromEmbeddedResource("Question", new Size(64, 64));
                case MessageFormIcons.Warning:
                    return IconHelper.GetIconFromEmbeddedResource("Warning", new Size(64, 64));
            }
            return null;
        }
    }
}
