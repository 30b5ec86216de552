/*
 * Shows a block of text in a read-only rich text box with one close button, either as a modeless
 * window or as a modal dialog. Every constructor runs the parameterless one first, so the controls
 * exist before text or a title is set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Common;

namespace TalsaTor.CommonUI
{
    public class ShowTextForm : Form
    {
        private RichTextBox myRichTextBox;
        private Button myCloseButton;
        private Panel myBottomPanel;
        private System.ComponentModel.IContainer components = null;

        public ShowTextForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so the shared settings apply to the fully built
            // form.
            FormHelper.SetCommonProperties(this, 9.75f);
        }

        public ShowTextForm(string title, string[] text) :
            this()
        {
            this.Text = title;
            // Each array element becomes one displayed line.
            myRichTextBox.Lines = text;
        }

        public ShowTextForm(string title, string text) : this(title, text, false) { }

        public ShowTextForm(string title, string text, bool showRTF) :
            this()
        {
            this.Text = title;
            // When true, text must be RTF markup; otherwise markup is shown literally.
            if (showRTF)
                myRichTextBox.Rtf = text;
            else
                myRichTextBox.Text = text;

        }

        public static void Show(IWin32Window parent, string title, string text)
        {
            ShowTextForm dialog = new ShowTextForm(title, text);
            // Modeless: returns at once while the window stays open.
            dialog.Show(parent);
        }

        public static DialogResult ShowDialog(IWin32Window parent, string title, string text)
        {
            ShowTextForm dialog = new ShowTextForm(title, text);
            // The close button is both accept and cancel button, so Enter, Esc or clicking returns
            // Cancel.
            return dialog.ShowDialog(parent);
        }

        public string Rtf
        {
            // Write-only; replaces whatever text a constructor set.
            set { myRichTextBox.Rtf = value; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShowTextForm));
            this.myRichTextBox = new System.Windows.Forms.RichTextBox();
            this.myCloseButton = new System.Windows.Forms.Button();
            this.myBottomPanel = new System.Windows.Forms.Panel();
            this.myBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myRichTextBox
            // 
            this.myRichTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.myRichTextBox.DetectUrls = false;
            resources.ApplyResources(this.myRichTextBox, "myRichTextBox");
            this.myRichTextBox.Name = "myRichTextBox";
            this.myRichTextBox.ReadOnly = true;
            this.myRichTextBox.ShowSelectionMargin = true;
            // 
            // myCloseButton
            // 
            resources.ApplyResources(this.myCloseButton, "myCloseButton");
            this.myCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCloseButton.Name = "myCloseButton";
            this.myCloseButton.UseVisualStyleBackColor = true;
            // 
            // myBottomPanel
            // 
            this.myBottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.myBottomPanel.Controls.Add(this.myCloseButton);
            resources.ApplyResources(this.myBottomPanel, "myBottomPanel");
            this.myBottomPanel.Name = "myBottomPanel";
            // 
            // ShowTextForm
            // 
            this.AcceptButton = this.myCloseButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCloseButton;
            this.Controls.Add(this.myRichTextBox);
            this.Controls.Add(this.myBottomPanel);
            this.MinimizeBox = false;
            this.Name = "ShowTextForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.myBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
