/*
 * Shows a modal dialog shaped like a message box, with an optional system icon, a wrapped message,
 * a "Don't show this again" check box and one button per result of the chosen MessageBoxButtons.
 * The static ShowDialog builds the form, runs it modally and then copies the check box state into
 * the static DontShowThisAgain before the form is disposed. Callers read DontShowThisAgain after
 * ShowDialog returns. All prompts share this one value, and each call overwrites it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor2
{
    /// <summary>
    /// A message box with a "Don't show this again" check box; the last answer to it is kept in
    /// <see cref="DontShowThisAgain"/>.
    /// </summary>
    internal class PromptForm : Form
    {
        private readonly CheckBox myDontShowCheckBox;

        /// <summary>
        /// Private, so forms are only made by the static ShowDialog, which is the code that reads
        /// the check box afterwards.
        /// </summary>
        private PromptForm(string caption, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // No size is set, so AutoSize with GrowAndShrink fits the form to its panels in both
            // directions.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            var row = new FlowLayoutPanel { AutoSize = true };
            // IconOf gives null for None and unmapped icons, and then the row has no picture box.
            var image = IconOf(icon);
            if (image != null)
                row.Controls.Add(new PictureBox { Image = image.ToBitmap(), Size = new Size(32, 32) });
            // A maximum width of 400 with a height of 0 wraps long messages at 400 pixels and lets
            // the label grow downwards without limit.
            row.Controls.Add(new Label { Text = message, AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(8) });
            myDontShowCheckBox = new CheckBox { Text = "Don't show this again", AutoSize = true };
            var buttonRow = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            foreach (var result in ResultsOf(buttons))
            {
                // The caption is the enum name, e.g. "Retry". Setting DialogResult makes a click
                // close the modal form with that result.
                var button = new Button { Text = result.ToString(), DialogResult = result };
                buttonRow.Controls.Add(button);
                // The first button becomes the Enter key's button: OK for OKCancel, Yes for YesNo
                // and YesNoCancel, Abort for AbortRetryIgnore.
                if (AcceptButton == null) AcceptButton = button;
            }
            layout.Controls.AddRange(new Control[] { row, myDontShowCheckBox, buttonRow });
            Controls.Add(layout);
        }

        /// <summary>Whether the user ticked "Don't show this again" in the last prompt.</summary>
        public static bool DontShowThisAgain { get; private set; }

        public static DialogResult ShowDialog(IWin32Window owner, string caption, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (var form = new PromptForm(caption, message, buttons, icon))
            {
                var result = form.ShowDialog(owner);
                // This is read inside the using block, before Dispose, so the check box still
                // holds the user's choice whichever way the dialog closed.
                DontShowThisAgain = form.myDontShowCheckBox.Checked;
                return result;
            }
        }

        private static DialogResult[] ResultsOf(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                // OK and any other value give a single OK button.
                default: return new[] { DialogResult.OK };
            }
        }

        private static Icon IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                // None and any value not listed above give no icon.
                default: return null;
            }
        }
    }
}
