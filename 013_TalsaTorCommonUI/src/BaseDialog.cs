/*
 * Builds the OK and Cancel strip shared by the program's dialogs: a panel docked to the bottom
 * with two buttons anchored to its right, set as the form's accept and cancel buttons. Derived
 * dialogs use the three protected fields to add their own controls to the panel or to enable and
 * disable OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// Modal dialog with OK and Cancel buttons on a panel docked at the bottom. Derived designer
    /// code places the panel and buttons; OK answers Enter and Cancel answers Esc.
    /// </summary>
    public class BaseDialog : BaseForm
    {
        /// <summary>
        /// Derived dialogs add their own buttons or check boxes to this panel, to the left of OK.
        /// </summary>
        protected Panel myBottomPanel;
        protected Button myOKButton;
        protected Button myCancelButton;

        public BaseDialog()
        {
            myBottomPanel = new Panel();
            myOKButton = new Button();
            myCancelButton = new Button();
            // Layout stays suspended while sizes, anchors and docking are set, so the form lays
            // out once at the end.
            myBottomPanel.SuspendLayout();
            SuspendLayout();
            // Anchored to the top right, both buttons keep a 12-pixel gap from the right edge when
            // a derived dialog widens the form (197 + 75 = 272 of 284).
            myOKButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // A button with a DialogResult closes a modal form and returns that value from
            // ShowDialog without any Click handler.
            myOKButton.DialogResult = DialogResult.OK;
            myOKButton.Location = new Point(116, 10);
            myOKButton.Name = "myOKButton";
            myOKButton.Size = new Size(75, 27);
            myOKButton.TabIndex = 0;
            myOKButton.Text = "OK";
            myOKButton.UseVisualStyleBackColor = true;
            myCancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            myCancelButton.DialogResult = DialogResult.Cancel;
            myCancelButton.Location = new Point(197, 10);
            myCancelButton.Name = "myCancelButton";
            myCancelButton.Size = new Size(75, 27);
            myCancelButton.TabIndex = 1;
            myCancelButton.Text = "Cancel";
            myCancelButton.UseVisualStyleBackColor = true;
            myBottomPanel.Controls.Add(myOKButton);
            myBottomPanel.Controls.Add(myCancelButton);
            myBottomPanel.Dock = DockStyle.Bottom;
            // 213 is the client height 261 minus the panel height 48, and bottom docking keeps it
            // there after a resize.
            myBottomPanel.Location = new Point(0, 213);
            myBottomPanel.Name = "myBottomPanel";
            myBottomPanel.Size = new Size(284, 48);
            // TabIndex 100 puts the panel after controls that a derived dialog adds with lower
            // indices.
            myBottomPanel.TabIndex = 100;
            AcceptButton = myOKButton;
            CancelButton = myCancelButton;
            ClientSize = new Size(284, 261);
            Controls.Add(myBottomPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BaseDialog";
            myBottomPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
