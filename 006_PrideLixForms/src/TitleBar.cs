/*
 * Draws the custom caption row: an icon and tool strip docked left, a title label centred by
 * CalcTitlePosition, and help, minimize, maximize and close labels docked right. Non-client hit
 * tests are answered as transparent, so the hosting form decides what the cursor is over. Minimize
 * and close act on ParentForm directly, while maximize raises ToggleControl and help raises
 * HelpRequested for the host to handle. Visibility flags and image sizes are applied when the
 * control loads, and DoResize lets the host update the maximize image after a state change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using PrideLix.Forms.Properties;
namespace PrideLix.Forms
{

	public class TitleBar : UserControl
	{
		/// <summary>
		/// Bars taller than this switch the button labels to 32-pixel images.
		/// </summary>
		private const int MIN_HEIGHT = 32;
		/// <summary>
		/// Backing field for Icon; null until set or first read.
		/// </summary>
		private Icon m_icon;	
		
		private System.Windows.Forms.Label minControl;
		private System.Windows.Forms.Label maxControl;
		private System.Windows.Forms.Label closeControl;
		private System.Windows.Forms.PictureBox iconControl;
		private System.Windows.Forms.Label helpControl;
		private TransparentLabel titleTextLabel;
		protected internal ToolStrip toolStrip;
		
		private System.ComponentModel.IContainer components = null;
		public TitleBar() : base()
		{
			// Set before the child controls exist; these flags only hold values until OnLoad
			// applies them.
			MaximizeBox = true;
			MinimizeBox = true;
			ShowClose = true;
			HelpButton = true;
			ShowIcon = true;

			InitializeComponent();
			// Assigned after InitializeComponent, once the tool strip exists.
			toolStrip.Renderer = new CustomToolStripSystemRenderer();
		}
		
		#region ToggleControl Event

		public event EventHandler ToggleControl;

		#endregion

		#region WndProc

		protected override void WndProc(ref Message m)
		{
			// Let hit tests pass through to the parent form
            if (m.Msg == 0x84) // WM_NCHITTEST
                m.Result = (IntPtr)(-1); // HTTRANSPARENT
            else base.WndProc(ref m);
		}
		
		#endregion

		#region OnLoad
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if(Height > MIN_HEIGHT)
			{
				// Higher res icons
				maxControl.Image = Resources.Max_32;
				minControl.Image = Resources.Min_32;
				closeControl.Image = Resources.Close_32;
				helpControl.Image = Resources.Help_32;
			}
			
			CalcTitlePosition();
			
			// Set visibility's
			maxControl.Visible = MaximizeBox;
			minControl.Visible = MinimizeBox;
			closeControl.Visible = ShowClose;
			helpControl.Visible = HelpButton;
			iconControl.Visible = ShowIcon;
		}
		
		#endregion
		#region OnSizeChanged
		
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			CalcTitlePosition();
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Redirects the text to the transparent title label.
		/// </summary>
		public string Text
		{
			get{return titleTextLabel.Text;}
			set{titleTextLabel.Text = value;}
		}
		
		[Category("Window Style"),
		DefaultValue("false")
		]
		public bool HelpButton
		{
			get;
			set;
		}
		
		[Category("Window Style")]
		public bool ShowClose
		{
			get;
			set;
		}
		
		[Category("Window Style")]
		public bool MaximizeBox
		{
			get;
			set;
		}
		
		[Category("Window Style")]
		public bool MinimizeBox
		{
			get;
			set;
		}
		
		[Category("Window Style")]
		public bool ShowIcon
		{
			get;
			set;
		}
		
		[Category("Custom")]
		public System.Drawing.Image MaxImage
		{
			get{return maxControl.Image;}
			set{maxControl.Image = value;}
		}
		
		[
		Category("Custom"),
		DefaultValue(typeof(Color), "Gray")
		]
		public Color ControlHoverColor
		{
			get;
            set;
		}


		[Category("Custom")]
		public Icon Icon
		{
			get
			{
				// Falls back to the shared default icon on first read when none was set.
				if(m_icon == null)
					m_icon = Forms.Utility.DefaultFormIcon;
				return m_icon;
			}
			
			set
			{
				m_icon = value;
				// A null icon clears the picture box image.
				iconControl.Image = m_icon?.ToBitmap();
			}
		}
		
		
		[
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public ToolStrip ToolStrip
		{
			get{return toolStrip;}
			set{toolStrip = value;}
		}

		#endregion
		#region CalcTitlePosition
		
		private void CalcTitlePosition()
		{
			// Centres the auto-sized label using integer halves: a 504 by 32 bar and a 27 by 13
			// label give x = 252 - 13 = 239 and y = 16 - 6 = 10.
			int x = this.Width / 2 - titleTextLabel.Width / 2;
			int y = this.Height / 2 - titleTextLabel.Height / 2;
			titleTextLabel.Location = new System.Drawing.Point(x, y);
		}
		
		#endregion

		#region ShowSystemContextMenu

		private void ShowSystemContextMenu(System.Drawing.Point location)
		{
			// The icon sits at the bar's origin, so its mouse coordinates can be converted as bar
			// coordinates.
			if(ContextMenuStrip != null)
				ContextMenuStrip.Show(PointToScreen(location));
		}

		#endregion

		#region DoResize
		
		internal void DoResize(FormWindowState windowState)
		{
			// Maximized shows the Max image and any other state the Restore image; only a bar
			// taller than 32 pixels gets the 32-pixel version, so a 32-pixel bar gets the 16-pixel
			// one.
			MaxImage = (windowState == FormWindowState.Maximized)?
				(Height > MIN_HEIGHT) ? Resources.Max_32 : Resources.Max_16:
				(Height > MIN_HEIGHT) ? Resources.Restore_32 : Resources.Restore_16;
		}

		#endregion


		#region Events

		#region ImageControl_MouseEnter
		
		private void ImageControl_MouseEnter(object sender, System.EventArgs e)
		{
			(sender as Control).BackColor = ControlHoverColor;
		}
		
		#endregion

		#region ImageControl_MouseLeave
		
		private void ImageControl_MouseLeave(object sender, System.EventArgs e)
		{
			(sender as Control).BackColor = Color.Transparent;
		}
		
		#endregion
		#region CloseControl_Click
		
		private void CloseControl_Click(object sender, System.EventArgs e)
		{
			ParentForm.Close();
		}
		
		#endregion
		#region MaxControl_Click
		
		private void MaxControl_Click(object sender, System.EventArgs e)
		{
			// The window state is not changed here; the host form decides in its handler.
			ToggleControl?.Invoke(this, EventArgs.Empty);
		} 
		
		#endregion
		#region MinControl_Click
		
		private void MinControl_Click(object sender, System.EventArgs e)
		{
			ParentForm.WindowState = FormWindowState.Minimized;
		}
		
		#endregion

		#region IconControl_MouseDown
		
		private void IconControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
				
			// Only a single left click opens the menu.
			if(e.Button == MouseButtons.Left && e.Clicks == 1)
				ShowSystemContextMenu(e.Location);
			
		}
		
		#endregion

		#region HelpControl_MouseDown
		
		private void HelpControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Raises this control's HelpRequested with the press location; the host form
			// subscribes to it.
			OnHelpRequested(new HelpEventArgs(e.Location));
		}
		
		#endregion
		
		#endregion

		#region IDisposable Member

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent
        /// <summary>
        /// The order of Controls.Add decides docking: right-docked labels added later sit further
        /// right, giving help, minimize, maximize, close from left to right, and the tool strip
        /// docks right of the icon.
        /// </summary>
        private void InitializeComponent()
        {
			this.minControl = new System.Windows.Forms.Label();
			this.maxControl = new System.Windows.Forms.Label();
			this.closeControl = new System.Windows.Forms.Label();
			this.iconControl = new System.Windows.Forms.PictureBox();
			this.titleTextLabel = new PrideLix.Forms.TransparentLabel();
			this.helpControl = new System.Windows.Forms.Label();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			((System.ComponentModel.ISupportInitialize)(this.iconControl)).BeginInit();
			this.SuspendLayout();
			// 
			// minControl
			// 
			this.minControl.Dock = System.Windows.Forms.DockStyle.Right;
			this.minControl.Image = global::PrideLix.Forms.Properties.Resources.Min_16;
			this.minControl.Location = new System.Drawing.Point(405, 0);
			this.minControl.Name = "minControl";
			this.minControl.Size = new System.Drawing.Size(33, 32);
			this.minControl.TabIndex = 9;
			this.minControl.Click += new System.EventHandler(this.MinControl_Click);
			this.minControl.MouseEnter += new System.EventHandler(this.ImageControl_MouseEnter);
			this.minControl.MouseLeave += new System.EventHandler(this.ImageControl_MouseLeave);
			// 
			// maxControl
			// 
			this.maxControl.Dock = System.Windows.Forms.DockStyle.Right;
			this.maxControl.Image = global::PrideLix.Forms.Properties.Resources.Restore_16;
			this.maxControl.Location = new System.Drawing.Point(438, 0);
			this.maxControl.Name = "maxControl";
			this.maxControl.Size = new System.Drawing.Size(33, 32);
			this.maxControl.TabIndex = 8;
			this.maxControl.Click += new System.EventHandler(this.MaxControl_Click);
			this.maxControl.MouseEnter += new System.EventHandler(this.ImageControl_MouseEnter);
			this.maxControl.MouseLeave += new System.EventHandler(this.ImageControl_MouseLeave);
			// 
			// closeControl
			// 
			this.closeControl.Dock = System.Windows.Forms.DockStyle.Right;
			this.closeControl.Image = global::PrideLix.Forms.Properties.Resources.Close_16;
			this.closeControl.Location = new System.Drawing.Point(471, 0);
			this.closeControl.Name = "closeControl";
			this.closeControl.Size = new System.Drawing.Size(33, 32);
			this.closeControl.TabIndex = 7;
			this.closeControl.Click += new System.EventHandler(this.CloseControl_Click);
			this.closeControl.MouseEnter += new System.EventHandler(this.ImageControl_MouseEnter);
			this.closeControl.MouseLeave += new System.EventHandler(this.ImageControl_MouseLeave);
			// 
			// iconControl
			// 
			this.iconControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.iconControl.Image = global::PrideLix.Forms.Properties.Resources.pridelix_32;
			this.iconControl.Location = new System.Drawing.Point(0, 0);
			this.iconControl.Name = "iconControl";
			this.iconControl.Size = new System.Drawing.Size(32, 32);
			this.iconControl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.iconControl.TabIndex = 10;
			this.iconControl.TabStop = false;
			this.iconControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconControl_MouseDown);
			this.iconControl.MouseEnter += new System.EventHandler(this.ImageControl_MouseEnter);
			this.iconControl.MouseLeave += new System.EventHandler(this.ImageControl_MouseLeave);
			// 
			// titleTextLabel
			// 
			this.titleTextLabel.AutoSize = true;
			this.titleTextLabel.Location = new System.Drawing.Point(235, 10);
			this.titleTextLabel.Name = "titleTextLabel";
			this.titleTextLabel.Size = new System.Drawing.Size(27, 13);
			this.titleTextLabel.TabIndex = 11;
			this.titleTextLabel.Text = "Title";
			// 
			// helpControl
			// 
			this.helpControl.Dock = System.Windows.Forms.DockStyle.Right;
			this.helpControl.Image = global::PrideLix.Forms.Properties.Resources.Help_16;
			this.helpControl.Location = new System.Drawing.Point(372, 0);
			this.helpControl.Name = "helpControl";
			this.helpControl.Size = new System.Drawing.Size(33, 32);
			this.helpControl.TabIndex = 12;
			this.helpControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HelpControl_MouseDown);
			this.helpControl.MouseEnter += new System.EventHandler(this.ImageControl_MouseEnter);
			this.helpControl.MouseLeave += new System.EventHandler(this.ImageControl_MouseLeave);
			// 
			// toolStrip
			// 
			this.toolStrip.BackColor = System.Drawing.Color.Transparent;
			this.toolStrip.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.toolStrip.Location = new System.Drawing.Point(32, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip.Size = new System.Drawing.Size(102, 32);
			this.toolStrip.TabIndex = 13;
			this.toolStrip.Text = "toolStrip1";
			// 
			// TitleBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.helpControl);
			this.Controls.Add(this.titleTextLabel);
			this.Controls.Add(this.iconControl);
			this.Controls.Add(this.minControl);
			this.Controls.Add(this.maxControl);
			this.Controls.Add(this.closeControl);
			this.DoubleBuffered = true;
			this.Name = "TitleBar";
			this.Size = new System.Drawing.Size(504, 32);
			((System.ComponentModel.ISupportInitialize)(this.iconControl)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion
    }

}
