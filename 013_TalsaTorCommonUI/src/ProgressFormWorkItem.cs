/*
 * A progress dialog that drives an IWorkItem: it starts the item when shown, mirrors its progress
 * on the bar and labels, and closes when the item completes, fails or is cancelled. If no item was
 * given but DoWork has handlers, OnLoad wraps DoWork in a WorkItemTask. Handlers attached in
 * OnLoad are detached in OnFormClosed. The caller learns the outcome from DialogResult: OK on
 * completion, Retry on error and Cancel on cancellation. The status overrides read through to the
 * item and are false when there is none.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PrideLix.Utility;
using PrideLix.WorkItem;
using TalsaTor.Common;
using TalsaTor.Interfaces;

namespace TalsaTor.CommonUI {
    public class ProgressFormWorkItem : ProgressFormBase, IProgressForm
    {
        /// <summary>
        /// True when the secondary label was empty at load; only then does OnShown replace it with
        /// "Started...".
        /// </summary>
        private bool m_secondaryLabelSet = true;
        private System.ComponentModel.IContainer components = null;

        public override bool IsCompleted => WorkItem != null  && WorkItem.IsCompleted;
        public override bool IsError => WorkItem != null && WorkItem.IsFaulted;
        public override Exception Error => WorkItem?.Exception;
        /// <summary>
        /// Comes from the work item's own request, not from this form's IsCancelled.
        /// </summary>
        public override bool CancelRequested => WorkItem != null && WorkItem.CancelRequested;
        public IWorkItem WorkItem { get; set; }

        public event EventHandler Cancelled;
        public event WorkItemEventHandler DoWork;
        public event ProgressChangedEventHandler ProgressChanged;
        public event WorkItemCompletedEventHandler WorkerCompleted;

        public ProgressFormWorkItem() {
            InitializeComponent();
            TalsaTor.Common.FormHelper.SetCommonProperties(this, 9.75f);
            Title = "Progress Form";
            myMainLabel.Text = string.Empty;
            mySecondaryLabel.Text = string.Empty;
        }

        /// <summary>
        /// Runs the parameterless constructor first, then the title also becomes the primary label.
        /// </summary>
        public ProgressFormWorkItem(string title = "") : this() {
            Title = title;
            PrimaryLabel = title;
        }

        public ProgressFormWorkItem(string title, string primaryLabel, System.Drawing.Icon icon = null,
            ProgressBarStyle style = ProgressBarStyle.Continuous) : this() {
            Title = title;
            PrimaryLabel = primaryLabel;
            Icon = icon;
            // The same icon is used as the window icon and, through ToImage(64), as the picture.
            Image = icon.ToImage(64);
            Style = style;
        }

        public ProgressFormWorkItem(string title, string primaryLabel, string secondaryLabel, System.Drawing.Icon icon = null,
            ProgressBarStyle style = ProgressBarStyle.Continuous) : this() {
            Title = title;
            PrimaryLabel = primaryLabel;
            SecondaryLabel = secondaryLabel;
            Icon = icon;
            Image = icon.ToImage(64);
            Style = style;
        }

        public ProgressFormWorkItem(string title, string primaryLabel, System.Drawing.Image image,
            ProgressBarStyle style = ProgressBarStyle.Continuous) : this() {
            Title = title;
            PrimaryLabel = primaryLabel;
            Image = image;
            Style = style;
        }

        public ProgressFormWorkItem(string title, string primaryLabel, string secondaryLabel, System.Drawing.Image image,
            ProgressBarStyle style = ProgressBarStyle.Continuous) : this() {
            Title = title;
            PrimaryLabel = primaryLabel;
            SecondaryLabel = secondaryLabel;
            Image = image;
            Style = style;
        }

        /// <summary>
        /// Uses the item's name as title and primary label. A null item leaves WorkItem null, so
        /// OnLoad may build one from DoWork.
        /// </summary>
        public ProgressFormWorkItem(IWorkItem workItem) : this(workItem?.Name) => WorkItem = workItem;

        private void CancelButton_Click(object sender, EventArgs e) => Cancel();

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // The task passes its own argument to DoWork, with this form as sender.
            if (WorkItem == null && DoWork != null)
                WorkItem = new WorkItemTask(Title, t => { DoWork?.Invoke(this, t); });
                    
            if (WorkItem != null) {
                WorkItem.Completed += WorkItem_Completed;
                WorkItem.Progress += WorkItem_Progress;
                WorkItem.Error += WorkItem_Error;
                WorkItem.Cancelled += WorkItem_Cancelled;
            }

            // Recorded at load, before OnShown, so a label the caller set is kept.
            m_secondaryLabelSet = SecondaryLabel.IsNullOrEmpty();
        }

        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            // An item that has already started or finished is not restarted, so a caller may start
            // it before showing the form.
            if (WorkItem != null && !WorkItem.IsStarted && !WorkItem.IsCompleted)
                WorkItem.Start();
            if (m_secondaryLabelSet && (WorkItem != null && WorkItem.IsStarted))
                SecondaryLabel = "Started...";
        }

        protected override void OnFormClosed(FormClosedEventArgs e) {
            base.OnFormClosed(e);
            if (WorkItem != null) {
                WorkItem.Completed -= WorkItem_Completed;
                WorkItem.Progress -= WorkItem_Progress;
                WorkItem.Error -= WorkItem_Error;
                WorkItem.Cancelled -= WorkItem_Cancelled;
            }
        }

        private void WorkItem_Cancelled(object sender, WorkItemEventArgs e) {
            // DialogResult is set before closing so that a ShowDialog caller sees Cancel.
            DialogResult = DialogResult.Cancel;
            this.InvokeIfRequired(x => {
                mySecondaryLabel.Text = "Cancelled...";
                TaskBar.SetState(TaskBar.State.NoProgress);
                Cancelled?.Invoke(this, EventArgs.Empty);
            });
            Close();
        }

        private void WorkItem_Error(object sender, WorkItemErrorEventArgs e) {
            DialogResult = DialogResult.Retry;
            this.InvokeIfRequired(x => mySecondaryLabel.Text = "Error...");
            TaskBar.SetState(TaskBar.State.NoProgress);
            Close();
        }

        /// <summary>
        /// Returns false once the item has been asked to cancel.
        /// </summary>
        private bool WorkItem_Progress(double progress, string message, object data) {
            this.InvokeIfRequired(x => {
                // An int in data is added to Value as a step; otherwise progress is a fraction
                // scaled to a whole percentage, so 0.376 becomes 38.
                if (data is int d) Value += d;
                else Value = (int)Math.Round(progress * 100);


                if (message != null) SecondaryLabel = message;

                // Reported relative to Maximum, so a Value of 30 with a Maximum of 200 gives 15;
                // the raw data goes along as the user state.
                var percent = (int) ((float) Value / (float) Maximum * 100f);
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(percent, data));
            });
            return !CancelRequested;
        }

        private void WorkItem_Completed(object sender, WorkItemCompletedEventArgs e) {
            DialogResult = DialogResult.OK;
            this.InvokeIfRequired(x => {
                mySecondaryLabel.Text = "Completed...";
                TaskBar.SetState(TaskBar.State.NoProgress);
                // Subscribers get new args that carry the same work item.
                WorkerCompleted?.Invoke(this, new WorkItemCompletedEventArgs(e.WorkItem));
            });
            Close();
        }

        public void Close() {
            // Close also runs from the completion, error and cancel handlers, so a form that is
            // already disposing is left alone.
            if (Disposing || IsDisposed) return;
            this.InvokeIfRequired(x => base.Close());
        }

        public void Cancel() {
            // A second Cancel does nothing.
            if (IsCancelled) return;
            SecondaryLabel = "Cancelling...";
            Cursor = Cursors.WaitCursor;
            IsCancelled = true;

            // Without an item the form closes at once with Cancel; with one, the item is asked to
            // cancel, and the form closes when the item raises Cancelled.
            if (WorkItem == null) {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else {
                WorkItem?.Cancel();
            }
        }

        /// <inheritdoc />
        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressFormWorkItem));
            ((System.ComponentModel.ISupportInitialize)(this.myPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myCancelButton
            // 
            this.myCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ProgressFormWorkItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 164);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(48, 15, 48, 15);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressFormWorkItem";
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

        void IProgressForm.Show(IWin32Window window) => Show(window);

        DialogResult IProgressForm.ShowDialog(IWin32Window window) => ShowDialog(window);

        System.Drawing.Icon IProgressFormParameters.Icon { get => Icon; set => Icon = value; }

        #endregion
    }
}
