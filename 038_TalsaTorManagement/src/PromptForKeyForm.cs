/*
 * Shows a fixed-size dialog for entering a licence key, next to an image set through Image. The OK
 * and Cancel buttons set DialogResult, which starts closing. OnFormClosing then checks an OK entry
 * with KeyManager: an invalid or expired key shows a warning and keeps the dialog open, while
 * Cancel always closes it. Key reads the entry trimmed and writes it as given.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Management
{
    /// <summary>
    /// Dialog asking for the licence key, beside the program's logo. OK closes it only for a valid,
    /// unexpired key; otherwise it says why and stays open.
    /// </summary>
    public class PromptForKeyForm : Form
    {
        private readonly PictureBox myPictureBox;
        private readonly TextBox myKeyTextBox;

        public PromptForKeyForm()
        {
            Text = "TalsaTor Licence";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 150);

            myPictureBox = new PictureBox { Location = new Point(12, 12), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom };
            var label = new Label { Text = "Please enter your licence key:", Location = new Point(124, 16), AutoSize = true };
            // Letters are turned to upper case as they are typed, so Key returns the entry in
            // upper case.
            myKeyTextBox = new TextBox { Location = new Point(124, 42), Width = 324, CharacterCasing = CharacterCasing.Upper };
            // A button with a DialogResult closes a modal dialog with that result, which leads to
            // OnFormClosing.
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(292, 112) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(373, 112) };
            Controls.AddRange(new Control[] { myPictureBox, label, myKeyTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Cancel, Esc and the close box end here and are never checked.
            if (DialogResult != DialogResult.OK)
                return;
            // The trimmed entry is decoded by a new KeyManager; HasExpired only matters once the
            // key is valid.
            var key = new KeyManager(Key);
            if (key.IsValid && !key.HasExpired)
                return;
            MessageBox.Show(this, key.IsValid ? "The licence key has expired." : "The licence key is not valid.",
                "Licence key", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Cancelling the close keeps ShowDialog waiting, so the user can correct the key or
            // press Cancel.
            e.Cancel = true;
        }

        public Image Image
        {
            get { return myPictureBox.Image; }
            set { myPictureBox.Image = value; }
        }

        /// <summary>The key as entered, without surrounding spaces.</summary>
        public string Key
        {
            get { return myKeyTextBox.Text.Trim(); }
            set { myKeyTextBox.Text = value; }
        }
    }
}
