/*
 * Shows text in a read-only, black, non-wrapping box, with an optional toolbar whose save button
 * writes the text to a file. The constructors chain: the parameterless one builds the controls,
 * the titled one sets the caption and toolbar visibility, and the text ones fill the box. Write
 * and WriteLine go through InvokeIfRequired to InnerHandleText, which appends the formatted text,
 * scrolls to it and pumps messages.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using PrideLix.Utility;

namespace TalsaTor.CommonUI {
    public class OutputWindow :  Form{
        private RichTextBox myRichTextBox;
        private ToolStrip myToolStrip;
        private ToolStripButton saveToolStripButton;
        private System.ComponentModel.IContainer components = null;

        public OutputWindow() {
            InitializeComponent();
            TalsaTor.Common.FormHelper.SetCommonProperties(this, 9.75f);
        }

        public OutputWindow(string title, bool showToolBar = false) : this(){
            Text = title;
            myToolStrip.Visible = showToolBar;
        }
        /// <summary>
        /// Lines replaces the whole content, one array element per line.
        /// </summary>
        public OutputWindow(string title, string[] text, bool showToolBar = false) : this(title, showToolBar) => myRichTextBox.Lines = text;
        public OutputWindow(string title, string text, bool showToolBar = false, bool showRTF = false) : this(title, showToolBar) {
            // With showRTF the text must be valid RTF; otherwise it is shown literally.
            if (showRTF)
                myRichTextBox.Rtf = text;
            else
                myRichTextBox.Text = text;
        }

        public static void Show(IWin32Window parent, string title, string text) => new OutputWindow(title, text).Show(parent);
        public static void ShowDialog(IWin32Window parent, string title, string text) => new OutputWindow(title, text).ShowDialog(parent);

        protected void InnerHandleText(string format, params object[] args) {
            try {
                // Null or empty formats are dropped, and a form that is closing or disposed
                // ignores the text instead of touching its box.
                if (StringHelper.IsNullOrEmpty(format)) return;
                if (Disposing || IsDisposed) return;
                // Braces meant literally must be doubled; otherwise string.Format throws, and the
                // catch only logs it.
                myRichTextBox.AppendText(string.Format(format, args));
                myRichTextBox.ScrollToCaret();
                // DoEvents lets the box repaint during long synchronous work, but it also runs
                // other queued UI events inside this call.
                Application.DoEvents();
            }
            catch(Exception exception) {
                Trace.TraceError($"OutputWindow.InnerHandleText: Error :\r\n{exception}");
            }

        }

        public void Write(string format, params object[] args) => this.InvokeIfRequired(x => InnerHandleText(format, args));

        public void WriteLine(string format, params object[] args) => this.InvokeIfRequired(x => { InnerHandleText(format, args); InnerHandleText("\r\n"); });

        private void SaveToolStripButton_Click(object sender, EventArgs e) {
            // Cancelling the dialog writes nothing, and an existing file at the chosen path is
            // overwritten.
            var dialog = new SaveFileDialog {Filter = "Text|*.txt"};
            if (dialog.ShowDialog(this) != DialogResult.OK) return;
            using (var writer = new System.IO.StreamWriter(dialog.FileName)) {
                writer.Write(myRichTextBox.Text);
            }
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputWindow));
            this.myRichTextBox = new System.Windows.Forms.RichTextBox();
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.myToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // myRichTextBox
            // 
            this.myRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.myRichTextBox.BackColor = System.Drawing.Color.Black;
            this.myRichTextBox.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myRichTextBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.myRichTextBox.Location = new System.Drawing.Point(12, 28);
            this.myRichTextBox.Name = "myRichTextBox";
            this.myRichTextBox.ReadOnly = true;
            this.myRichTextBox.Size = new System.Drawing.Size(579, 147);
            this.myRichTextBox.TabIndex = 0;
            this.myRichTextBox.Text = "";
            this.myRichTextBox.WordWrap = false;
            // 
            // myToolStrip
            // 
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton});
            this.myToolStrip.Location = new System.Drawing.Point(0, 0);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(603, 25);
            this.myToolStrip.TabIndex = 1;
            this.myToolStrip.Text = "toolStrip1";
            this.myToolStrip.Visible = false;
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
            // 
            // OutputWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(603, 187);
            this.Controls.Add(this.myToolStrip);
            this.Controls.Add(this.myRichTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OutputWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Output Window";
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
