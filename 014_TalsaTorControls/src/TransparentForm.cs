/*
 * Borderless, always-on-top window whose only drawing is a red ellipse inscribed in its display
 * area. Once the window is shown, it adds the layered and transparent extended styles to its own
 * window and sets full opacity. Together these styles let mouse input pass through to the windows
 * beneath. Background painting is overridden to do nothing, so no background fill is drawn before
 * the ellipse.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TalsaTor.Controls
{
	public class TransparentForm : Form
    {
        public TransparentForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            FormBorderStyle = FormBorderStyle.None;

            this.TopMost = true;

            OnResize(null);
        }


        protected override void OnShown(EventArgs e)
        {
            // The current extended styles are read first so the two new flags are ORed in rather
            // than replacing the existing ones.
            int extendedStyle = NativeMethods.GetWindowLong(this.Handle, NativeMethods.GWL.ExStyle);
            extendedStyle |= NativeMethods.WS_EX.LAYERED | NativeMethods.WS_EX.TRANSPARENT;
            NativeMethods.SetWindowLong(this.Handle, NativeMethods.GWL.ExStyle, extendedStyle);
            // With LWA.Alpha the colour key argument is ignored, and an alpha of 255 makes the
            // whole window fully opaque.
            SetLayeredWindowAttributes(this.Handle, 0, 255, LWA.Alpha);
        }

        /// <summary>
        /// Flags for SetLayeredWindowAttributes: ColorKey makes one colour transparent, and Alpha
        /// applies the alpha value to the whole window.
        /// </summary>
        public enum LWA
        {
            ColorKey = 0x00000001,
            Alpha = 0x00000002
        }
        [DllImport("user32.dll")]
        public static extern bool SetLayeredWindowAttributes(IntPtr hWnd, int crKey, byte alpha, LWA dwFlags);


        [DllImport("dwmapi.dll")]
        static extern void DwmExtendFrameIntoClientArea(IntPtr hWnd, ref int[] pMargins);
    

        /// <summary>
        /// Left empty so no background is filled before OnPaint runs.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The ellipse is inscribed in DisplayRectangle, so it touches the middle of each edge
            // of the form's display area.
            e.Graphics.DrawEllipse(Pens.Red, DisplayRectangle);
        }

        #region [Designer]

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "TransparentForm";
        }
        #endregion

        #endregion
    }
}
