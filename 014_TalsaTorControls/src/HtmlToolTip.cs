/*
 * Shows HTML as a tooltip by hosting a WebBrowser in a borderless form, with one shared static
 * instance. Show creates that instance on first use, converts the owner-relative point to screen
 * coordinates, sizes the form from the text with its tags removed, loads the wrapped HTML and
 * moves the form. Only the call that creates the instance actually shows the form; later calls
 * just update it in place. Hide closes and forgets the instance, so the next Show builds a new
 * one. Once shown, the window is made layered and transparent to mouse input.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalsaTor.Controls
{
    public class HtmlToolTip : Form
    {
        /// <summary>
        /// {0} takes the form's Font.Size, {1} the lowercased font family name and {2} the caller's
        /// HTML, inserted unescaped.
        /// </summary>
        private readonly string s_wrapperText =
            "<html><body style='font-size:{0}px;font-family:{1};'>{2}</body></html>";

        private const int FEATURE_DISABLE_NAVIGATION_SOUNDS = 21;
        private const int SET_FEATURE_ON_PROCESS = 0x00000002;
        /// <summary>
        /// The single instance shared by the static Show and Hide; it is null before the first Show
        /// and after each Hide.
        /// </summary>
        private static HtmlToolTip s_toolTip;

        [DllImport(@"urlmon.dll", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.Error)]
        static extern int CoInternetSetFeatureEnabled(int FeatureEntry,
            [MarshalAs(UnmanagedType.U4)] int dwFlags,
            bool fEnable);

        private System.Windows.Forms.WebBrowser myWebBrowser;

        public HtmlToolTip()
        {
            InitializeComponent();

            int featureEntry = FEATURE_DISABLE_NAVIGATION_SOUNDS;
            // This switches the feature on for the whole process, so navigation sounds are
            // silenced for every browser control in it, not only this one.
            CoInternetSetFeatureEnabled(featureEntry, SET_FEATURE_ON_PROCESS, true);
        }

        protected override void OnShown(EventArgs e)
        {
            int exStyle = (int)NativeMethods.GetWindowLong(Handle, NativeMethods.GWL.ExStyle);
            // WS_EX_TRANSPARENT on a layered window lets mouse clicks fall through to the windows
            // beneath the tooltip. This is done in OnShown because Handle exists by then.
            exStyle |= (int)NativeMethods.WindowStylesEx.WS_EX_LAYERED |
                       (int)NativeMethods.WindowStylesEx.WS_EX_TRANSPARENT;
            NativeMethods.SetWindowLong(Handle, NativeMethods.GWL.ExStyle, exStyle);
        }

        public static void Show(string text, IWin32Window owner, float x, float y)
        {
            // The casts truncate toward zero, so 10.9 becomes 10.
            Show(text, owner, (int)x, (int)y);
        }

        public static void Show(string text, IWin32Window owner, int x, int y)
        {
            // This is captured before the instance is created, so only the first Show after
            // creation calls Form.Show.
            var toolTipIsNull = s_toolTip == null;

            if (s_toolTip == null)
            {
                s_toolTip = new HtmlToolTip();
            }

            // x and y are in the owner's client coordinates.
            Point point = (owner as Control).PointToScreen(new Point(x, y));

            using (Graphics g = Graphics.FromHwnd(s_toolTip.Handle))
            {
                // Tags are stripped before measuring, unwrapped, in the form's font; entities such
                // as &amp; count as written, and the float size truncates.
                var strippedText = Regex.Replace(text, @"<[^>]*>", string.Empty);
                StringFormat stringFormat = new StringFormat(StringFormatFlags.LineLimit | StringFormatFlags.NoWrap);
                SizeF textSize = g.MeasureString(strippedText, s_toolTip.Font, point, stringFormat);
                s_toolTip.Width = (int)textSize.Width;
                s_toolTip.Height = (int)textSize.Height;
            }

            s_toolTip.SetText(text);
            s_toolTip.Location = point;

            if (toolTipIsNull)
            {
                s_toolTip.Show(owner);
            }
        }

        public static void Hide()
        {
            s_toolTip?.Close();
            s_toolTip = null;
        }

        // prevents form from taking focus when opened
        protected override bool ShowWithoutActivation => true;

        public void SetText(string text)
        {
            // This writes to s_toolTip's browser rather than this instance's, so it relies on
            // s_toolTip being set.
            var finalText = string.Format(s_wrapperText, Font.Size, Font.FontFamily.Name.ToLower(), text);
            s_toolTip.myWebBrowser.DocumentText = finalText;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            myWebBrowser = new System.Windows.Forms.WebBrowser();
            SuspendLayout();
            // 
            // myWebBrowser
            // 
            myWebBrowser.AllowNavigation = false;
            myWebBrowser.AllowWebBrowserDrop = false;
            myWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            myWebBrowser.IsWebBrowserContextMenuEnabled = false;
            myWebBrowser.Location = new System.Drawing.Point(0, 0);
            myWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            myWebBrowser.Name = "myWebBrowser";
            myWebBrowser.ScriptErrorsSuppressed = true;
            myWebBrowser.ScrollBarsEnabled = false;
            myWebBrowser.Size = new System.Drawing.Size(203, 65);
            myWebBrowser.TabIndex = 0;
            myWebBrowser.TabStop = false;
            myWebBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // HtmlToolTip
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(203, 65);
            ControlBox = false;
            Controls.Add(myWebBrowser);
            Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HtmlToolTip";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ResumeLayout(false);
        }
    }
}
