/*
 * A progress dialog on ProgressFormBase that signals cancellation through flags and an event
 * rather than running any work. The Cancel button sets CancelRequested and shows a wait cursor.
 * Cancel and Close set IsCancelled, and Close also closes the form on the UI thread. Closing
 * raises Cancelled unless the owner form is closing.
 */
using PrideLix.Utility;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.Interfaces;

// ReSharper disable once CheckNamespace
namespace TalsaTor.CommonUI {
    public class ProgressFormBasic : ProgressFormBase, IProgressForm {

        public event EventHandler Cancelled;
        public event DoWorkEventHandler DoWork;
        public event ProgressChangedEventHandler ProgressChanged;
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;
        private System.ComponentModel.IContainer components = null;

        public ProgressFormBasic() {
            InitializeComponent();
            TalsaTor.Common.FormHelper.SetCommonProperties(this, 9.75f);
        }

        /// <summary>
        /// IsCancelled is set before the base close, within the same UI-thread call.
        /// </summary>
        public void Close() => this.InvokeIfRequired(x => { IsCancelled = true; base.Close(); });
        public void Cancel() => IsCancelled = true;

        /// <inheritdoc />
        /// <summary>
        /// Overridden to raise Cancelled event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            base.OnFormClosing(e);
            // Any other close, including one made through Close, raises Cancelled and passes the
            // FormClosingEventArgs on as its args.
            if (e.CloseReason != CloseReason.FormOwnerClosing)
                Cancelled?.Invoke(this, e);
        }

        private void CancelButton_Click(object sender, EventArgs e) {
            // Only requests cancellation: the form stays open, and the label and cursor show that
            // it is waiting.
            SecondaryLabel = "Cancelling";
            CancelRequested = true;
            Cursor = Cursors.WaitCursor;
        }

        /// <inheritdoc />
        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressFormBasic));
            ((System.ComponentModel.ISupportInitialize)(this.myPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myCancelButton
            // 
            this.myCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ProgressFormBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 164);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(48, 15, 48, 15);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressFormBasic";
            this.ShowInTaskbar = false;
            this.Text = "<title>";
            ((System.ComponentModel.ISupportInitialize)(this.myPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The explicit interface members forward to the Form's own Tag, Show, ShowDialog and Icon.
        /// </summary>
        object IProgressForm.Tag { get => Tag; set => Tag = value; }

        void IProgressForm.Show(IWin32Window window) => this.Show(window);
        DialogResult IProgressForm.ShowDialog(IWin32Window window) => this.ShowDialog(window);

        System.Drawing.Icon IProgressFormParameters.Icon { get => Icon; set => Icon = value; }
        #endregion

    }
}
