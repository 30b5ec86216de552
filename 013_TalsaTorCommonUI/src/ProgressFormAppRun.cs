using PrideLix.EventBroker;
using PrideLix.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TalsaTor.Interfaces;
using TalsaTor.Common;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// A class for displaying progress on a form. The progress will be run in a separate thread so results will display asynchronously.
    /// </summary>
    /// <remarks>There is a reference at http://stackoverflow.com/questions/319530/c-sharp-form-does-not-respond-well-to-alt-tab/319565#319565 that explains the whole
    /// alt-tab problem that we were not able to resolve with other methods</remarks>
    public class ProgressFormAppRun : ProgressFormBase, IProgressForm
    {
        #region Event
        /// <summary>
        /// Event that fires when the cancel button is clicked
        /// </summary>
        // ReSharper disable once EventNeverSubscribedTo.Global
        public event EventHandler Cancelled;
        #endregion
        #region Components

        private IContainer components = null;

        #endregion
        #region Interface Implementations

        #region IProgressForm

        /// <summary>
        /// Gets or sets the data object associated with this progress handler
        /// </summary>
        object IProgressForm.Tag
        {
            get => Tag;
            set => Tag = value;
        }

        /// <summary>
        /// Displays the progress form as a modal dialog.
        /// </summary>
        /// <param name="window">The parent window</param>
        /// <returns></returns>
        DialogResult IProgressForm.ShowDialog(IWin32Window window) => ShowDialog(window);

        #endregion
        #region IProgressFormParameters

        /// <summary>
        /// Gets or sets the icon for this progress form.
        /// </summary>
        Icon IProgressFormParameters.Icon
        {
            get => Icon;
            set => Icon = value;
        }

        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressFormAppRun" /> class.
        /// </summary>
        public ProgressFormAppRun()
        {
            InitializeComponent();

            this.SetCommonProperties(9.75f);

            myMainLabel.Text = string.Empty;
            mySecondaryLabel.Text = string.Empty;
            myProgressBar.Style = ProgressBarStyle.Marquee;
            // Manual keeps Windows Forms from repositioning the form when it is shown. Placement
            // is left to the CenterInMainWindow call in Show.
            StartPosition = FormStartPosition.Manual;
            TopLevel = true;
        }

        public ProgressFormAppRun(string title, string label, Icon icon, ProgressBarStyle style = ProgressBarStyle.Continuous) : this()
        {
            // note: this is a required style for the progress form
            Text = title;
            myMainLabel.Text = label;
            myProgressBar.Style = style;
            Icon = icon;
            // 64 matches the 64 by 64 picture box.
            Image = icon != null ? IconHelper.ToImage(icon, 64) : null;
        }

        public ProgressFormAppRun(string title) :this() => Text = title;

        #endregion
        #region UI Events

        /// <summary>
        /// Handles the Click event of the cancelButton control.
        /// <para>Sets the mouse to the wait cursor and calls <see cref="Cancel"/></para>
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            SecondaryLabel = "Cancelling";
            Cursor = Cursors.WaitCursor;
            Cancel();
        }

        /// <summary>
        /// Updates the progress dialog with the current progress
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ProgressEventArgs"/> instance containing the event data.</param>
        /// <remarks>Handles the e:Progress/Update event</remarks>
        [EventSubscription("event:Progress/Update", HandlerStrategy.UserInterface)]
        public void Update(object sender, ProgressEventArgs e)
        {
            // e.Value is an amount to add, not a percent. Zero or negative values, such as the -1
            // sent for each file by ImportMultipleFiles, change only the label.
            if (e.Message != null)
                SecondaryLabel = e.Message;

            // we don't want to store explicitly to the progress bar because we're assuming it is a percent value and may not be a marquee
            if (e.Value > 0)
                Increment(e.Value);

            // Hands the cancelled state back to the publisher. RaiseUpdateProgress returns it, and
            // a true value makes ImportMultipleFiles stop before the next file.
            e.Cancel = IsCancelled;
        }

        /// <summary>
        /// Processes the cmd key.
        /// </summary>
        /// <param name="msg">The Windows <see cref="T:System.Windows.Forms.Message" /> to process.</param>
        /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys" /> values that represents the key to process.</param>
        /// <returns>
        /// true if the character was processed; otherwise, false.
        /// </returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Shows the form on its own UI thread.
        /// </summary>
        /// <param name="parent">The owner window.</param>
        public void Show(IWin32Window parent)
        {
            this.CenterInMainWindow();
            // Mono's X11 driver hands every window's events to whichever UI thread reads next: a
            // second one takes those that painting and scrolling here wait for (a text box blocks
            // in ScrollToCaret), and a form closed before its thread gets to Application.Run
            // ends the program. There the form shows on the calling thread.
            if (OS.IsRunningOnMono)
            {
                base.Show(parent);
                return;
            }
            // Application.Run gives the form its own message loop on this thread, so it repaints
            // and answers the cancel button while the calling thread is busy. STA is required for
            // Windows Forms. IsBackground keeps the thread from holding the process open.
            var thread = new Thread(() => Application.Run(this)) { Name = Name, IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Closes the form
        /// </summary>
        /// <remarks>Executes the <see cref="Form.Close"/> method in the form's thread</remarks>
        public void Close()
        {
            // A second Close returns here, such as one from Cancel after the form has already been
            // disposed.
            if (Disposing || IsDisposed)
                return;

            // Close and Dispose run on the form's own thread. Closing the form handed to
            // Application.Run ends that thread's message loop, so the background thread exits.
            this.InvokeIfRequired(x =>
            {
                // now close the form
                base.Close();
                // and dispose it
                base.Dispose();
            });
        }

        /// <summary>
        /// Flags the form as cancelled and closes it
        /// </summary>
        /// <example>This method can be called from multiple threads and will not cancel more than once</example>
        public void Cancel()
        {
            if (IsCancelled)
                return;

            this.InvokeIfRequired(x =>
            {
                SecondaryLabel = "Cancelling...";
                Cursor = Cursors.WaitCursor;
            });

            // Set before Cancelled fires and before Close, so handlers and later Update calls
            // already see the form as cancelled. The check above makes repeat calls do nothing.
            IsCancelled = true;

            this.InvokeIfRequired(x => { DialogResult = DialogResult.Cancel; });

            Cancelled?.Invoke(this, EventArgs.Empty);

            Close();
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ProgressFormAppRun));
            ((ISupportInitialize)myPictureBox).BeginInit();
            SuspendLayout();
            mySecondaryLabel.Cursor = Cursors.AppStarting;
            myCancelButton.Click += CancelButton_Click;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(520, 164);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProgressFormAppRun";
            Text = "<title>";
            ((ISupportInitialize)myPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }

}
