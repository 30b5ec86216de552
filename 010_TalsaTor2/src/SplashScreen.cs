/*
 * Shows a borderless startup window on its own STA thread and lets the rest of the program drive
 * it through static methods. OpenForm builds the single shared instance, runs its message loop on
 * a new thread and blocks until the window handle exists. Ensure, Update, Increment and Edition
 * then pass changes over to that thread, and CloseForm closes the window and clears the shared
 * reference. Each of them first checks that the instance exists and is not disposed, so calls made
 * before OpenForm or after CloseForm do nothing.
 */
using PrideLix.Utility;
using System;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using TalsaTor2.Properties;


namespace TalsaTor2
{
    /// <summary>
    /// This class provides a static interface to a splash screen form.
    /// </summary>
    public class SplashScreen : Form
    {
        /// <summary>
        /// The one instance used by all static methods; it is null before OpenForm and again after
        /// CloseForm.
        /// </summary>
        private static SplashScreen s_SplashForm;
        private ProgressBar myProgressBar;
        private Label myProgramNameLabel;
        private PictureBox myPictureBox;
        private Label myProgramVersionLabel;
        private Label myProgressTextLabel;
        private System.Windows.Forms.Label myProgramEditionLabel;
        private IContainer components = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SplashScreen()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // prepare the assembly infomation and write the values out
            AssemblyInfo info = AssemblyInfo.Create(this);
            myProgramNameLabel.Text = Application.ProductName;
            myProgramVersionLabel.Text = $"Version: {info.FileVersion} \"{info.Description}\" - {info.Configuration}";
            myProgressTextLabel.Text = "";
            myProgramEditionLabel.Text = "";
            // The progress range becomes 0 to 8, so the steps passed to Increment and Update
            // should add up to at most 8. ProgressBar throws when Value goes beyond Maximum: for
            // example, a Value of 6 plus 3 gives 9.
            myProgressBar.Maximum = 8;
        }
        public static void OpenForm()
        {
            s_SplashForm = new SplashScreen();
            // open the form if it exists
            if (s_SplashForm != null)
            {
                // signalled once the splash window exists, so that Invoke can reach it
                ManualResetEvent handleReady = new ManualResetEvent(false);
                // The handler runs on the splash thread when Application.Run shows the form. It is
                // attached before that thread starts, because a handle created earlier would miss
                // the signal and leave WaitOne blocked.
                s_SplashForm.HandleCreated += (sender, e) => handleReady.Set();
                // run this form as its own application
                Thread splashThread = new Thread(new ThreadStart(() =>
                {
                    // run the message loop of the splash form on this thread
                    Application.Run(s_SplashForm);
                }))
                { Name = "Splash Screen" };
                // A Windows Forms message loop needs a single-threaded apartment.
                splashThread.SetApartmentState(ApartmentState.STA);
                splashThread.Start(); // start this thread
                handleReady.WaitOne(); // wait until the window handle has been created
            }
        }
        public static void Ensure()
        {
            // make sure the form is still on top, otherwise it will have been hidden behind other
            // windows of the application now that it is in foreground
            if (s_SplashForm != null && !s_SplashForm.Disposing && !s_SplashForm.IsDisposed)
                s_SplashForm.Invoke(new Action(() =>
                {
                    // Setting TopMost and then clearing it lifts the window above the others once,
                    // without keeping it pinned above windows opened later.
                    s_SplashForm.TopMost = true;
                    s_SplashForm.Activate(); // make sure the splash screen is forced to the top
                    s_SplashForm.TopMost = false;
                }));
        }
        public static void CloseForm()
        {
            if (s_SplashForm != null && !s_SplashForm.Disposing && !s_SplashForm.IsDisposed)
            {
                // close the form on its own thread, then release it
                s_SplashForm.Invoke(new Action(() => s_SplashForm.Close()));
                // Close has already ended the message loop on the splash thread. Clearing the
                // field turns every later static call into a no-op.
                s_SplashForm.Dispose();
                s_SplashForm = null;
            }
        }
        public static void Increment(int value)
        {
            if (s_SplashForm != null && !s_SplashForm.Disposing && !s_SplashForm.IsDisposed)
                s_SplashForm.InvokeIfRequired(x => x.myProgressBar.Value += value);
        }
        public static void Update(string value, uint increment = 0)
        {
            if (s_SplashForm != null && !s_SplashForm.Disposing && !s_SplashForm.IsDisposed)
                s_SplashForm.InvokeIfRequired(x =>
                {
                    x.myProgressTextLabel.Text = value;
                    // The uint is cast to int, and the default of 0 changes only the text.
                    x.myProgressBar.Value += (int)increment;
                });
        }
        public static void Edition(string value)
        {
            if (s_SplashForm != null && !s_SplashForm.Disposing && !s_SplashForm.IsDisposed)
                s_SplashForm.InvokeIfRequired(x => x.myProgramEditionLabel.Text = value);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.myProgressBar = new System.Windows.Forms.ProgressBar();
            this.myProgramNameLabel = new System.Windows.Forms.Label();
            this.myPictureBox = new System.Windows.Forms.PictureBox();
            this.myProgramVersionLabel = new System.Windows.Forms.Label();
            this.myProgressTextLabel = new System.Windows.Forms.Label();
            this.myProgramEditionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.myPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myProgressBar
            // 
            this.myProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myProgressBar.Location = new System.Drawing.Point(12, 129);
            this.myProgressBar.Name = "myProgressBar";
            this.myProgressBar.Size = new System.Drawing.Size(496, 23);
            this.myProgressBar.TabIndex = 0;
            // 
            // myProgramNameLabel
            // 
            this.myProgramNameLabel.AutoSize = true;
            this.myProgramNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myProgramNameLabel.Location = new System.Drawing.Point(118, 19);
            this.myProgramNameLabel.Name = "myProgramNameLabel";
            this.myProgramNameLabel.Size = new System.Drawing.Size(174, 25);
            this.myProgramNameLabel.TabIndex = 1;
            this.myProgramNameLabel.Text = "<program name>";
            // 
            // myPictureBox
            // 
            this.myPictureBox.Image = global::TalsaTor2.Properties.Resources.compass_rose_black_100;
            this.myPictureBox.Location = new System.Drawing.Point(12, 19);
            this.myPictureBox.Name = "myPictureBox";
            this.myPictureBox.Size = new System.Drawing.Size(100, 100);
            this.myPictureBox.TabIndex = 2;
            this.myPictureBox.TabStop = false;
            // 
            // myProgramVersionLabel
            // 
            this.myProgramVersionLabel.AutoSize = true;
            this.myProgramVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myProgramVersionLabel.Location = new System.Drawing.Point(118, 49);
            this.myProgramVersionLabel.Name = "myProgramVersionLabel";
            this.myProgramVersionLabel.Size = new System.Drawing.Size(134, 18);
            this.myProgramVersionLabel.TabIndex = 3;
            this.myProgramVersionLabel.Text = "<program version>";
            // 
            // myProgressTextLabel
            // 
            this.myProgressTextLabel.AutoSize = true;
            this.myProgressTextLabel.Location = new System.Drawing.Point(120, 106);
            this.myProgressTextLabel.Name = "myProgressTextLabel";
            this.myProgressTextLabel.Size = new System.Drawing.Size(88, 13);
            this.myProgressTextLabel.TabIndex = 4;
            this.myProgressTextLabel.Text = "<progress text>";
            // 
            // myProgramEditionLabel
            // 
            this.myProgramEditionLabel.AutoSize = true;
            this.myProgramEditionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myProgramEditionLabel.Location = new System.Drawing.Point(118, 69);
            this.myProgramEditionLabel.Name = "myProgramEditionLabel";
            this.myProgramEditionLabel.Size = new System.Drawing.Size(129, 18);
            this.myProgramEditionLabel.TabIndex = 5;
            this.myProgramEditionLabel.Text = "<program edition>";
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 164);
            this.Controls.Add(this.myProgramEditionLabel);
            this.Controls.Add(this.myProgressTextLabel);
            this.Controls.Add(this.myProgramVersionLabel);
            this.Controls.Add(this.myPictureBox);
            this.Controls.Add(this.myProgramNameLabel);
            this.Controls.Add(this.myProgressBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            ((System.ComponentModel.ISupportInitialize)(this.myPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
