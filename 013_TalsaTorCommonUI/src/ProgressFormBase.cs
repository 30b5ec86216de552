using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrideLix.Utility;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// Common form used to display progress for any operation.
    /// </summary>
    public class ProgressFormBase : Form, TalsaTor.Interfaces.IHandleProgress
    {
        /// <summary>
        /// With FormBorderStyle None there is no caption to drag. OnMouseDown sends
        /// WM_NCLBUTTONDOWN with HT_CAPTION, so Windows treats a left press anywhere on the form as
        /// a press on the title bar and starts an ordinary window move.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        #region Components

        protected Label mySecondaryLabel;
        protected Label myMainLabel;
        protected PictureBox myPictureBox;
        protected Button myCancelButton;
        protected ProgressBar myProgressBar;

        #endregion

        #region Unmanaged Code

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
#pragma warning disable SYSLIB1054 // Use 'System.Runtime.InteropServices.DllImportAttribute' instead of 'System.Runtime.InteropServices.DllImportAttribute' to generate P/Invoke marshalling code at compile time
        public static extern int SendMessage(nint hWnd, int Msg, int wParam, int lParam);
#pragma warning restore SYSLIB1054 // Use 'System.Runtime.InteropServices.DllImportAttribute' instead of 'System.Runtime.InteropServices.DllImportAttribute' to generate P/Invoke marshalling code at compile time
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
#pragma warning disable SYSLIB1054 // Use 'System.Runtime.InteropServices.DllImportAttribute' instead of 'System.Runtime.InteropServices.DllImportAttribute' to generate P/Invoke marshalling code at compile time
        public static extern bool ReleaseCapture();
#pragma warning restore SYSLIB1054 // Use 'System.Runtime.InteropServices.DllImportAttribute' instead of 'System.Runtime.InteropServices.DllImportAttribute' to generate P/Invoke marshalling code at compile time

        #endregion

        /// <summary>
        /// Starts at -1 so the first ReportProgress call is never taken for a repeat of an earlier
        /// one, unless it passes -1 itself.
        /// </summary>
        private int m_percent = -1;
        private IContainer components = null;

        #region Constructors

        /// <summary>
        /// initializes a new instance of the <see cref="ProgressFormBase" /> type
        /// </summary>
        public ProgressFormBase() => InitializeComponent();

        #endregion

        #region Overrides
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only the left button starts a drag. Other buttons get only the base handling above.
            if (e.Button == MouseButtons.Left)
            {
                // The form holds mouse capture after the button press. Capture is released first
                // so the move loop started by the message below can take over the mouse.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the title of the progress form
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Title
        {
            get => Text;
            set => this.InvokeIfRequired((x) => x.Text = value, false);
        }

        /// <summary>
        /// Gets or sets the image of the progress form
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image Image
        {
            get => myPictureBox.Image;
            set => myPictureBox.InvokeIfRequired((x) => x.Image = value, false);
        }

        /// <summary>
        /// Gets or sets the minimum value of the progress bar
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Minimum
        {
            get => myProgressBar.Minimum;
            set => myProgressBar.InvokeIfRequired((x) => x.Minimum = value, false);
        }

        /// <summary>
        /// Gets or sets the maximum value of the progress bar
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Maximum
        {
            get => myProgressBar.Maximum;
            set => myProgressBar.InvokeIfRequired((x) => x.Maximum = value, false);
        }

        /// <summary>
        /// Gets or sets the number to increment or decrement the progress by.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Step
        {
            get => myProgressBar.Step;
            set => myProgressBar.InvokeIfRequired((x) => x.Step = value, false);
        }

        /// <summary>
        /// Gets or sets the value of the progress bar; values at or past the maximum are ignored
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Value
        {
            get => myProgressBar.Value;
            set
            {
                // Values at or past Maximum are dropped, not clamped. With Maximum 100, setting
                // 100 leaves the bar at its previous value. Values below Minimum do reach the
                // ProgressBar, which rejects them with ArgumentOutOfRangeException.
                if (value < myProgressBar.Maximum)
                    myProgressBar.InvokeIfRequired((x) => x.Value = value, false);
            }
        }

        /// <summary>
        /// Gets or sets the primary message of the progress bar
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrimaryLabel
        {
            get => myMainLabel.Text;
            set => myMainLabel.InvokeIfRequired((x) => x.Text = value, false);
        }

        /// <summary>
        /// Gets or sets the secondary message of the progress bar
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SecondaryLabel
        {
            get => mySecondaryLabel.Text;
            set => mySecondaryLabel.InvokeIfRequired((x) => x.Text = value, false);
        }

        /// <summary>
        /// Returns true if the progress form has completed and didn't cancel
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCompleted => !IsCancelled;

        /// <summary>
        /// Returns true if the progress form has any errors
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsError => Error != null;

        /// <summary>
        /// Gets or sets a value indicating if the form should have a cancel button
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowCancelButton
        {
            get => myCancelButton.Visible;
            set => myCancelButton.Visible = value;
        }

        /// <summary>
        /// Gets a value indicating if the progress bar supports cancellation
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool SupportsCancellation => true;

        /// <summary>
        /// Gets or sets the value that determines if the progress bar is cancelled or not
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CancelRequested
        {
            // Alias for IsCancelled. Setting it to false also clears a cancellation.
            get => IsCancelled;
            set => IsCancelled = value;
        }

        /// <summary>
        /// Gets or sets the <see cref="ProgressBarStyle">progress bar style </see> of the progress form
        /// </summary>
        /// <value>The progress bar style.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProgressBarStyle Style
        {
            get => myProgressBar.Style;
            set => myProgressBar.InvokeIfRequired((x) => x.Style = value, false);
        }

        /// <summary>
        /// Gets or sets the error value on the progress form
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Exception Error { get; set; }

        /// <summary>
        /// Gets or sets if the progress bar is cancelled
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        // ReSharper disable once MemberCanBeProtected.Global
        public bool IsCancelled { get; protected set; }
        #endregion
        #region Methods

        /// <summary>
        /// Displays a message for the user to let them know what is currently going on in the system
        /// </summary>
        /// <param name="value">The amount of progress to report</param>
        /// <param name="message">The message to report to the user</param>
        /// <remarks>If value is zero, or if we're at the maximum, or if the progress bar is in marquee mode, we don't increment
        /// <para>If the button is cancelled, no work will be done and this function will return true</para></remarks>
        // ReSharper disable once MemberCanBeProtected.Global
        public virtual bool Increment(int value = 1, string message = null)
        {
            // A true result means stop. A disposed or cancelled form returns before DoEvents or
            // any control access, so a worker may keep calling after the form is gone.
            if (IsDisposed || IsCancelled)
                return true;

            // let the form update itself
            Application.DoEvents();

            // if the progress bar is in marque mode, we don't handle the increment
            if (myProgressBar.Style == ProgressBarStyle.Marquee)
                return false;

            if (myProgressBar.Value >= myProgressBar.Maximum)
                return false;

            // ignoring any value of zero because it is obviously useless
            if (value == 0)
                return false;

            this.InvokeIfRequired(x =>
            {
                // ProgressBar.Increment clamps the result to Minimum..Maximum, so an oversized
                // step fills the bar instead of throwing. A negative value moves the bar back.
                myProgressBar.Increment(value);

                // update the message if necessary
                if (message != null)
                    mySecondaryLabel.Text = message;
            });

            // let the program decide what happens
            return false;
        }

        /// <summary>
        /// Displays a message for the user to let them know what is currently going on in the system
        /// </summary>
        /// <param name="percent">The progress as a number between 0 and 100</param>
        /// <param name="message">The message to report to the user</param>
        /// <remarks>If we're at the maximum or if the progress bar is in marquee mode, we don't handle the increment
        /// <para>If the button is cancelled, no work will be done and this function will return true</para></remarks>
        public virtual bool ReportProgress(int percent, string message = null)
        {
            if (IsDisposed || IsCancelled)
                return true;

            // Skips only an exact repeat: the same percent and the same non-null message as the
            // label already shows. A call with a null message never matches, so it always pumps
            // messages and reaches the bar.
            if (m_percent == percent && message != null && mySecondaryLabel.Text == message)
                return false;

            // Recorded before the style and Maximum checks below, so a percent that never reaches
            // the bar still counts in the repeat test.
            m_percent = percent;
            // handle events
            Application.DoEvents();


            // Not waited for: a worker's report (such as GDAL's warp threads) must not wait on a UI
            // thread that is busy running that work.
            this.InvokeIfRequired(x =>
            {
                // we don't want to store explicitly to the progress bar because we're assuming it is a percent value and may not be a marquee
                if (percent < myProgressBar.Maximum && myProgressBar.Style != ProgressBarStyle.Marquee)
                    myProgressBar.Value = percent;

                // update the message if necessary
                if (message != null)
                    mySecondaryLabel.Text = message;

                Application.DoEvents();
            }, false);

            // let the program decide what happens
            return false;
        }

        /// <summary>
        /// Displays a message for the user to let them know what is currently going on in the system
        /// </summary>
        /// <param name="percent">Represents the progress from 0.0 to 1.0</param>
        /// <param name="message">The message to report to the user</param>
        /// <remarks>If we're at the maximum or if the progress bar is in marquee mode, we don't handle the increment
        /// <para>If the button is cancelled, no work will be done and this function will return true</para></remarks>
        public virtual bool ReportProgress(double percent, string message = null) => ReportProgress((int)Math.Round(myProgressBar.Maximum * (float)percent), message);
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// The bar starts in Marquee style. In that style Increment and the int ReportProgress
        /// leave its value alone until a caller changes Style. The cancel button's DialogResult
        /// closes the form when it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            mySecondaryLabel = new Label();
            myMainLabel = new Label();
            myPictureBox = new PictureBox();
            myCancelButton = new Button();
            myProgressBar = new ProgressBar();
            ((ISupportInitialize)myPictureBox).BeginInit();
            SuspendLayout();
            mySecondaryLabel.Location = new Point(97, 43);
            mySecondaryLabel.Name = "mySecondaryLabel";
            mySecondaryLabel.Size = new Size(411, 54);
            mySecondaryLabel.TabIndex = 14;
            mySecondaryLabel.Text = "<second label>";
            myMainLabel.AutoSize = true;
            myMainLabel.Font = new Font("Tahoma", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            myMainLabel.Location = new Point(97, 12);
            myMainLabel.Name = "myMainLabel";
            myMainLabel.Size = new Size(165, 25);
            myMainLabel.TabIndex = 13;
            myMainLabel.Text = "<primary label>";
            myPictureBox.Location = new Point(12, 12);
            myPictureBox.Name = "myPictureBox";
            myPictureBox.Size = new Size(64, 64);
            myPictureBox.TabIndex = 12;
            myPictureBox.TabStop = false;
            myCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            myCancelButton.DialogResult = DialogResult.Cancel;
            myCancelButton.Location = new Point(433, 100);
            myCancelButton.Name = "myCancelButton";
            myCancelButton.Size = new Size(75, 27);
            myCancelButton.TabIndex = 11;
            myCancelButton.Text = "Cancel";
            myCancelButton.UseVisualStyleBackColor = true;
            myProgressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            myProgressBar.Location = new Point(12, 133);
            myProgressBar.Name = "myProgressBar";
            myProgressBar.Size = new Size(496, 19);
            myProgressBar.Style = ProgressBarStyle.Marquee;
            myProgressBar.TabIndex = 10;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(520, 164);
            Controls.Add(mySecondaryLabel);
            Controls.Add(myMainLabel);
            Controls.Add(myPictureBox);
            Controls.Add(myCancelButton);
            Controls.Add(myProgressBar);
            Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(48, 15, 48, 15);
            Name = "ProgressFormBase";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Progress Form";
            ((ISupportInitialize)myPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
