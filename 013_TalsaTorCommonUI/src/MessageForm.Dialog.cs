/*
 * Builds and shows the program's modal message box: an icon, the message, an optional read-only
 * box with an exception's text, and a row of buttons chosen from MFB flags. Callers go through the
 * static Show overloads, which all end in the one that constructs the form, shows it against the
 * owner and returns the DialogResult of the button clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Common;
using MFB = TalsaTor.Interfaces.MessageFormButtons;
using MFI = TalsaTor.Interfaces.MessageFormIcons;

namespace TalsaTor.CommonUI
{
    public partial class MessageForm : Form
    {
        private PictureBox myPictureBox;
        private Label myMessageLabel;
        private TextBox myDetailsTextBox;
        private FlowLayoutPanel myButtonPanel;

        /// <summary>
        /// The first button is the accept button and the last the cancel button, so Enter gives
        /// OK or Yes and Esc gives Cancel, No or (alone) OK.
        /// </summary>
        public MessageForm(string caption, string message, Exception error, Icon icon, MFB buttons)
        {
            // The controls must exist before the lines below fill them in.
            InitializeComponent();
            FormHelper.SetCommonProperties(this, 9.75f);
            Text = caption;
            myMessageLabel.Text = message;
            // A null icon leaves the picture box empty.
            myPictureBox.Image = icon?.ToBitmap();
            // The exception's details show below the message only when there is one.
            myDetailsTextBox.Visible = error != null;
            myDetailsTextBox.Text = error?.ToString();
            // Without details, 128 = 88 for the picture and message (which end at 12 + 64 = 76)
            // plus the 40-pixel button panel; with details, the text box ends at 184, above the
            // panel at 236 - 40 = 196.
            if (error == null)
                ClientSize = new Size(440, 128);

            // The order of these calls sets the keys: for Yes|No|Cancel Enter gives Yes and Esc
            // gives Cancel, and for Yes|No Esc gives No.
            if (buttons.HasFlag(MFB.Yes)) AddButton("&Yes", DialogResult.Yes);
            if (buttons.HasFlag(MFB.No)) AddButton("&No", DialogResult.No);
            // OK is added only when the flags share no bit with MFB.YesNo, so OK never appears
            // beside Yes or No.
            if ((buttons & MFB.YesNo) == 0) AddButton("OK", DialogResult.OK);
            if (buttons.HasFlag(MFB.Cancel)) AddButton("Cancel", DialogResult.Cancel);
        }

        /// <summary>
        /// Each overload passes a null error or converts the MFI value through GetIcon and then
        /// calls the last overload.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string caption, string message, MFI icon, MFB buttons = MFB.OK)
            => Show(owner, caption, message, null, icon.GetIcon(), buttons);

        public static DialogResult Show(IWin32Window owner, string caption, string message, Exception error, MFI icon, MFB buttons = MFB.OK)
            => Show(owner, caption, message, error, icon.GetIcon(), buttons);

        public static DialogResult Show(IWin32Window owner, string caption, string message, Icon icon, MFB buttons = MFB.OK)
            => Show(owner, caption, message, null, icon, buttons);

        /// <summary>
        /// Shows the message modally and returns the DialogResult of the button clicked.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string caption, string message, Exception error, Icon icon, MFB buttons = MFB.OK)
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // releases it once the result has been read.
            using (var form = new MessageForm(caption, message, error, icon, buttons))
                return form.ShowDialog(owner);
        }

        private void AddButton(string text, DialogResult result)
        {
            var button = new Button { Text = text, DialogResult = result, Size = new Size(80, 27), UseVisualStyleBackColor = true };
            myButtonPanel.Controls.Add(button);
            // The panel flows right to left, so the first button added stands rightmost.
            myButtonPanel.Controls.SetChildIndex(button, 0);
            // Only the first button added becomes the accept button.
            if (AcceptButton == null)
                AcceptButton = button;
            // This is reassigned on every call, so the last button added ends up as the cancel
            // button.
            CancelButton = button;
        }

        private void InitializeComponent()
        {
            myPictureBox = new PictureBox { Location = new Point(12, 12), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom };
            myMessageLabel = new Label { Location = new Point(88, 12), Size = new Size(340, 64), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            myDetailsTextBox = new TextBox
            {
                Location = new Point(12, 84), Size = new Size(416, 100), Multiline = true, ReadOnly = true,
                ScrollBars = ScrollBars.Both, WordWrap = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };
            myButtonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            SuspendLayout();
            ClientSize = new Size(440, 236);
            Controls.Add(myPictureBox);
            Controls.Add(myMessageLabel);
            Controls.Add(myDetailsTextBox);
            Controls.Add(myButtonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "MessageForm";
            ResumeLayout(false);
        }
    }
}
