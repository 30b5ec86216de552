/*
 * Replaces the standard window frame with a borderless form whose top strip is a docked TitleBar
 * control, while keeping native move, resize and maximize behaviour. MeasureRects records
 * rectangles for the edges, corners and caption. WndProc hit-tests the cursor against them and
 * answers with the matching hit code, so Windows performs the drag or resize. The caption reports
 * maximize clicks, help clicks and mouse presses through events wired in InitializeComponent. The
 * form answers by changing WindowState, raising its own help event or starting a caption drag, and
 * context-menu commands go through SendSystemCmd into this form's own WndProc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms.Design;

using PrideLix.Forms.Properties;

namespace PrideLix.Forms
{
	[Designer(typeof(CustomTitleFormDesigner), typeof(ControlDesigner)), DesignerCategory("Form")]
	public class CustomTitleForm : Form
	{
		#region Members
		
		/// <summary>
		/// Thickness in pixels of the resize strips along each edge; the corners are RHS by RHS
		/// squares.
		/// </summary>
		private const int RHS = 10;
		/// <summary>
		/// Maps each hit code to a rectangle in client coordinates; rebuilt by MeasureRects
		/// whenever the size may have changed and searched by OnNonClientHit.
		/// </summary>
		protected Dictionary<Win32.NCHitTest, Rectangle> m_boxes;
		
		/// <summary>
		/// Monitor for which MaximizedBounds was last computed; compared by device name so the
		/// bounds are recomputed only after the window reaches another monitor.
		/// </summary>
		private Screen m_screen = null;
		
		private ContextMenuStrip controlContextMenuStrip;
		private ToolStripMenuItem restoreMenuItem;
		private ToolStripMenuItem moveMenuItem;
		private ToolStripMenuItem sizeMenuItem;
		private ToolStripMenuItem minimizeMenuItem;
		private ToolStripMenuItem maximizeMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem closeMenuItem;
		private ToolTip myToolTip;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// The docked title bar; visible to the designer class so it can be edited on the design
		/// surface.
		/// </summary>
		protected internal TitleBar myCaption;

		#endregion

		#region Constructor
		
		public CustomTitleForm() : base()
		{
			InitializeComponent();
			// Runs after InitializeComponent, so it replaces the ActiveCaption background and the
			// Empty hover colour assigned there.
			myCaption.BackColor = Utility.GetWindowColorizationColor(true);
			ControlHoverColor = SystemColors.ControlDark;
			
			// MeasureRects reads the caption's client rectangle, so it must follow
			// InitializeComponent.
			FormBorderStyle = FormBorderStyle.None;
			MeasureRects();
			// Initial maximize area in screen coordinates; OnWindowPositionChanging replaces it
			// with monitor-relative bounds once a handle exists.
			MaximizedBounds = Screen.GetWorkingArea(this);
		}
		
		#endregion

		#region Properties

		[
		Category("Custom"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		]
		public TitleBar Caption
		{
			get{return myCaption;}
		}
		
		[Category("Window Style"),
		DefaultValue("false")
		]
		public bool HelpButton
		{
			get{return myCaption.HelpButton;}
			set{myCaption.HelpButton = value;}
		}
		
		[Category("Window Style"),
		DefaultValue("true")
		]
		public bool ShowClose
		{
			get{return myCaption.ShowClose;}
			set{myCaption.ShowClose = value;}
		}
		
		[Category("Window Style"),
		DefaultValue("true")
		]
		public bool MaximizeBox
		{
			get{return myCaption.MaximizeBox;}
			set{myCaption.MaximizeBox = value;}
		}
		
		[Category("Window Style"),
		DefaultValue("true")
		]
		public bool MinimizeBox
		{
			get{return myCaption.MinimizeBox;}
			set{myCaption.MinimizeBox = value;}
		}
		
		[Category("Window Style"),
		DefaultValue("true")
		]
		public bool ShowIcon
		{
			get{return myCaption.ShowIcon;}
			set{myCaption.ShowIcon = value;}
		}

		[Category("Appearance"),
		Description("Color of the title bar background")]
		public Color TitleBarBackColor
		{
			get{return myCaption.BackColor;}
			set{myCaption.BackColor = value;}
		}
		
		[Category("Appearance"),
		Description("Color of the title bar foreground")]
		public Color TitleBarForeColor
		{
			get{return myCaption.ForeColor;}
			set{myCaption.ForeColor = value;}
		}
		
		[Category("Appearance"),
		Description("Font for the title bar")]
		public Font TitleBarFont
		{
			get{return myCaption.Font;}
			set{myCaption.Font = value;}
		}
		
	
		[
		Category("Appearance"),
		Description("Color of when the mouse hovers on a title bar control"),
		DefaultValue(typeof(Color), "Gray")
		]
		public Color ControlHoverColor
		{
			get{return myCaption.ControlHoverColor;}
			set{myCaption.ControlHoverColor = value;}
		}
	
		[
		Category("Appearance"),
		AmbientValue(null),
		]
		public new Icon Icon
		{
			get{return myCaption.Icon;}
			set
			{ 
				// The caption falls back to the default icon when null is assigned, while the base
				// form receives the value unchanged.
				myCaption.Icon = (value != null) ? myCaption.Icon = value : PrideLix.Forms.Utility.DefaultFormIcon;
				base.Icon = value;
			}
		}
		
		[
		Category("Custom"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ToolStrip ToolStrip
		{
			get{return myCaption.ToolStrip;}
		}

		#endregion

		#region Create Params

		protected override CreateParams CreateParams
		{
			get	{
                // Adds two style bits to whatever the base form computes; this is read when the
                // window handle is created.
                var cp = base.CreateParams;
                cp.Style |= 0x00040000;   // WS_BORDER
                cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cp;
			}
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The title is copied here. Later changes to Text reach the caption through OnTextChanged.
			myCaption.Text = this.Text;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			myCaption.Text = this.Text;
		}

		#region OnShown

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// The client size may differ by now from the one seen in the constructor, so the hit
			// rectangles are measured again.
			MeasureRects();
		}

		#endregion

		#region OnPaintBackground

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);
		}

		#endregion

		#region WndProc

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case Win32.WM_NCCALCSIZE:
					// Grows the proposed client rectangle; the message still reaches the base
					// handler after this.
					OnNCCalcSize(m);
					break;
				
				case 0x86: // WM_NCACTIVATE
					// Repaints the form and its children when activation changes, then lets the
					// base handle the message.
					Invalidate(true);
					break;
				
				case Win32.WM_NCPAINT:
					break;
				
				case 0x84:  // WM_NCHITTEST
				case 0x200: // WM_MOUSEMOVE
					// A point inside any m_boxes rectangle is answered with that rectangle's hit
					// code and the base handler is skipped; points outside all of them fall
					// through to normal processing.
					Win32.NCHitTest ht = OnNonClientHit(m.LParam);
					if(ht != Win32.NCHitTest.HTCLIENT)
					{
						m.Result = (IntPtr)(int)ht;
						return;
					}
					break;
				
				case Win32.WM_WINDOWPOSCHANGING:
					OnWindowPositionChanging();
					break;
			}
			
			base.WndProc (ref m);
		}

		#endregion

		#region OnResize

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// Before the handle exists, only the caption image is updated; the rectangles from the
			// constructor stay until OnShown or a later resize.
			if(Created)
			{
				MeasureRects();
				Invalidate();
			}
			// Keeps the caption's maximize image in step with the new window state.
			myCaption.DoResize(this.WindowState);
		}

		#endregion
		
		#region Events

		#region CaptionPanel_MouseDown
		
		private void CaptionPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && e.Clicks == 1)
			{
				(sender as Control).Capture = false;
                Message m = Message.Create(Handle, Win32.WM_NCLBUTTONDOWN, (IntPtr)Win32.HT_CAPTION, IntPtr.Zero);
				WndProc(ref m);
			}
			else if(e.Button == MouseButtons.Right && e.Clicks == 1)
			{
				// The caption sits at the form's client origin, so its mouse coordinates can be
				// converted with the form's PointToScreen.
				if(ContextMenuStrip != null)
					ContextMenuStrip.Show(PointToScreen(e.Location));

			}
		}
		
		#endregion
		
		#region ToggleControl
		
		/// <summary>
		/// Caption wants to toggle form behavior
		/// </summary>
		private void Caption_ToggleControl(object sender, System.EventArgs e)
		{
			// Toggle between Max and Normal mode
			ToggleControl();
		}	
		#endregion
		
		#region Context Menu Handlers
		
		private void RestoreMenuItem_Click(object sender, EventArgs e)
		{
			// Restore, move and size are passed as system commands so the default window procedure
			// carries them out.
			SendSystemCmd(Win32.SystemCmd.CMD_RESTORE);
		}
		
		private void MoveMenuItem_Click(object sender, EventArgs e)
		{
			SendSystemCmd(Win32.SystemCmd.CMD_MOVE);
		}
		
		private void SizeMenuItem_Click(object sender, EventArgs e)
		{
			SendSystemCmd(Win32.SystemCmd.CMD_SIZE);
		}
		
		private void MinimizeMenuItem_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
		}
		
		private void MaximizeMenuItem_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Maximized;
			// Sets the 16-pixel image whatever the caption height.
			myCaption.MaxImage = Properties.Resources.Max_16;
		}
		
		private void CloseMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion
		#region ControlContextMenuStrip_Opening

		private void ControlContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Enables only the commands that fit the current state; in Normal, restore is off and
			// all others are on.
			switch(WindowState)
			{
				case FormWindowState.Normal:
					restoreMenuItem.Enabled = false;
					maximizeMenuItem.Enabled = true;
					minimizeMenuItem.Enabled = true;
					moveMenuItem.Enabled = true;
					sizeMenuItem.Enabled = true;
					break;
				case FormWindowState.Minimized:
					restoreMenuItem.Enabled = true;
					maximizeMenuItem.Enabled = true;
					minimizeMenuItem.Enabled = false;
					moveMenuItem.Enabled = false;
					sizeMenuItem.Enabled = false;
					break;
				case FormWindowState.Maximized:
					restoreMenuItem.Enabled = true;
					minimizeMenuItem.Enabled = true;
					maximizeMenuItem.Enabled = false;
					moveMenuItem.Enabled = false;
					sizeMenuItem.Enabled = false;
					break;
			}
		}

		#endregion
		
		#region Caption_HelpRequested

		/// <summary>
		/// The help button on the caption wants to trigger the ButtonClicked method
		/// </summary>
		private void Caption_HelpRequested(object sender, HelpEventArgs hevent)
		{
			// Raises the form's HelpButtonClicked through the standard method; the cancel flag in
			// the new args is not read afterwards.
			OnHelpButtonClicked(new CancelEventArgs());
		}
		
		#endregion
		
		#endregion

		#region Internal methods

		#region MeasureRects

		/// <summary>
		/// Defined the locations of all the nonclient portions of the form
		/// </summary>
		private void MeasureRects()
		{
			// With a 410 by 400 client, the bottom strip is (10, 390, 390, 10) and the
			// bottom-right corner (400, 390, 10, 10); the literal 20 equals two RHS widths,
			// leaving room for the corners.
			Size sz = ClientRectangle.Size;
			// The caption rectangle is the title bar's own client area, which matches form
			// coordinates because the bar is docked at (0, 0); the top strips overlap it.
			m_boxes = new Dictionary<Win32.NCHitTest, Rectangle>
			{
				{ Win32.NCHitTest.HTBOTTOMLEFT, new Rectangle(0, sz.Height - RHS, RHS, RHS) },
				{ Win32.NCHitTest.HTBOTTOM, new Rectangle(RHS, sz.Height - RHS, sz.Width - 20, RHS) },
				{ Win32.NCHitTest.HTBOTTOMRIGHT, new Rectangle(sz.Width - RHS, sz.Height - RHS, RHS, RHS) },
				{ Win32.NCHitTest.HTRIGHT, new Rectangle(sz.Width - RHS, RHS, RHS, sz.Height - 20) },
				{ Win32.NCHitTest.HTTOPRIGHT, new Rectangle(sz.Width - RHS, 0, RHS, RHS) },
				{ Win32.NCHitTest.HTTOP, new Rectangle(RHS, 0, sz.Width - 20, RHS) },
				{ Win32.NCHitTest.HTTOPLEFT, new Rectangle(0, 0, RHS, RHS) },
				{ Win32.NCHitTest.HTLEFT, new Rectangle(0, RHS, RHS, sz.Height - 20) },
				{ Win32.NCHitTest.HTCAPTION, myCaption.ClientRectangle }
			};
		}

		#endregion

		#region OnNCCalcSize

		/// <summary>
		/// Handle calculateSize message
		/// </summary>
		/// <param name="m"></param>
		private void OnNCCalcSize(Message m)
		{
			if (m.WParam.Equals(IntPtr.Zero))
			{
				// [in] If wParam is FALSE, lParam points to a RECT structure. 
				// On entry, the structure contains the proposed window rectangle for the window. 
				// On exit, the structure should contain the screen coordinates of the corresponding window client area.
				Win32.RECT structure = (Win32.RECT)m.GetLParam(typeof(Win32.RECT));
				Rectangle rect = structure.ToRectangle();
				// Grows the rectangle by 8 pixels on every side: (100, 100, 400, 300) as X, Y,
				// width, height becomes (92, 92, 416, 316).
				rect.Inflate(8, 8);
				// Writes the edited rectangle back into the memory lParam points to, which is how
				// this message returns its answer.
				Marshal.StructureToPtr(new Win32.RECT(rect), m.LParam, true);
			}
			else
			{
				// [in] If wParam is TRUE, lParam points to an NCCALCSIZE_PARAMS structure that
				// contains information an application can use to calculate the new size and position of the client rectangle.
				Win32.NCCALCSIZE_PARAMS parameters = (Win32.NCCALCSIZE_PARAMS) m.GetLParam(typeof(Win32.NCCALCSIZE_PARAMS));
				Rectangle rect = parameters.rgrc0.ToRectangle();
				rect.Inflate(8, 8);
				// Same inflation as above, applied to the first rectangle before the whole
				// structure is copied back.
				parameters.rgrc0 = new Win32.RECT(rect);
				Marshal.StructureToPtr(parameters, m.LParam, true);
			}

			m.Result = IntPtr.Zero;
		}

		#endregion

		#region OnWindowPositionChanging

		private void OnWindowPositionChanging()
		{
			// Skipped until the handle exists.
			if (!IsHandleCreated)
				return;

			Screen screen = Screen.FromControl(this);
			if (screen == null)
				return;

			// Recomputes only on the first call or after the monitor changes.
			if ((m_screen == null) || (m_screen.DeviceName != screen.DeviceName))
			{
				m_screen = screen;
				// MaximizedBounds is relative to the monitor's origin: bounds (1920, 0, 1920,
				// 1080) with a working area of (1920, 0, 1920, 1040) give (0, 0, 1920, 1040).
				if(!m_screen.WorkingArea.IsEmpty)
					MaximizedBounds = new Rectangle(m_screen.WorkingArea.X - m_screen.Bounds.X,
	                                m_screen.WorkingArea.Y - m_screen.Bounds.Y,
	                                m_screen.WorkingArea.Width,
	                                m_screen.WorkingArea.Height);
			}
		}		
		#endregion

		#region ToggleControl

		private void ToggleControl()
		{
			// Normal goes to Maximized; Maximized and Minimized both go to Normal, each with the
			// 16-pixel image.
			if(WindowState == FormWindowState.Normal)
			{
				WindowState = FormWindowState.Maximized;
				myCaption.MaxImage = Properties.Resources.Max_16;
			}
			else
			{
				WindowState = FormWindowState.Normal;
				myCaption.MaxImage = Properties.Resources.Restore_16;
			}
		}

		#endregion

		#endregion
		#region Built-in WndProc handlers

		#region OnNonClientHit
		
		protected Win32.NCHitTest OnNonClientHit(IntPtr lparam)
		{
			Win32.NCHitTest res = Win32.NCHitTest.HTCLIENT;

			// lParam packs the screen point with x in the low 16 bits and y in the high 16 bits;
			// Point(int) splits it that way, and the cast keeps the low 32 bits on 64-bit
			// processes.
			Point p = new Point(unchecked((int)lparam.ToInt64()));
			p = PointToClient(p);

			// The first containing rectangle the enumeration reaches decides the answer; a point
			// in no rectangle stays HTCLIENT.
			foreach(KeyValuePair<Win32.NCHitTest, Rectangle> pair in m_boxes)
			{
				if(pair.Value.Contains(p))
				{
					res = pair.Key;
					break;
				}
			}
			
			return res;
		}

		#endregion

		#region SendSystemCmd
		
		/// <summary>
		/// Sends a message
		/// </summary>
		/// <param name="msg">Message</param>
		/// <param name="wParam">WParam</param>
		/// <param name="lParam">LParam</param>
		protected void SendMessage(int msg, nint wParam, nint lParam)
		{
			// Calls this form's WndProc directly instead of posting to the window, so the message
			// runs synchronously through the override above before reaching the base.
			Message m = Message.Create(Handle, msg, wParam, lParam);
			WndProc(ref m);
		}
		
		protected void SendSystemCmd(Win32.SystemCmd cmd)
		{
			// The command value goes in wParam, with lParam zero.
			SendMessage(0x112, (IntPtr)(int)cmd, IntPtr.Zero);
		}
		

		#endregion

		#endregion
		#region IDisposable Member

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and tooltip created with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Builds the context menu, tooltip and caption, wires the caption's events to this form's
        /// handlers, and attaches the menu to the caption as its ContextMenuStrip, with layout
        /// suspended throughout.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomTitleForm));
			this.controlContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.restoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.minimizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.maximizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.myToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.myCaption = new PrideLix.Forms.TitleBar();
			this.controlContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlContextMenuStrip
			// 
			this.controlContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreMenuItem,
            this.moveMenuItem,
            this.sizeMenuItem,
            this.minimizeMenuItem,
            this.maximizeMenuItem,
            this.toolStripSeparator1,
            this.closeMenuItem});
			this.controlContextMenuStrip.Name = "controlContextMenuStrip";
			this.controlContextMenuStrip.Size = new System.Drawing.Size(125, 142);
			this.controlContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ControlContextMenuStrip_Opening);
			// 
			// restoreMenuItem
			// 
			this.restoreMenuItem.Image = global::PrideLix.Forms.Properties.Resources.Max_16;
			this.restoreMenuItem.Name = "restoreMenuItem";
			this.restoreMenuItem.Size = new System.Drawing.Size(124, 22);
			this.restoreMenuItem.Text = "Restore";
			this.restoreMenuItem.Click += new System.EventHandler(this.RestoreMenuItem_Click);
			// 
			// moveMenuItem
			// 
			this.moveMenuItem.Name = "moveMenuItem";
			this.moveMenuItem.Size = new System.Drawing.Size(124, 22);
			this.moveMenuItem.Text = "Move";
			this.moveMenuItem.Click += new System.EventHandler(this.MoveMenuItem_Click);
			// 
			// sizeMenuItem
			// 
			this.sizeMenuItem.Name = "sizeMenuItem";
			this.sizeMenuItem.Size = new System.Drawing.Size(124, 22);
			this.sizeMenuItem.Text = "Size";
			this.sizeMenuItem.Click += new System.EventHandler(this.SizeMenuItem_Click);
			// 
			// minimizeMenuItem
			// 
			this.minimizeMenuItem.Image = global::PrideLix.Forms.Properties.Resources.Min_16;
			this.minimizeMenuItem.Name = "minimizeMenuItem";
			this.minimizeMenuItem.Size = new System.Drawing.Size(124, 22);
			this.minimizeMenuItem.Text = "Minimize";
			this.minimizeMenuItem.Click += new System.EventHandler(this.MinimizeMenuItem_Click);
			// 
			// maximizeMenuItem
			// 
			this.maximizeMenuItem.Image = global::PrideLix.Forms.Properties.Resources.Restore_16;
			this.maximizeMenuItem.Name = "maximizeMenuItem";
			this.maximizeMenuItem.Size = new System.Drawing.Size(124, 22);
			this.maximizeMenuItem.Text = "Maximize";
			this.maximizeMenuItem.Click += new System.EventHandler(this.MaximizeMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
			// 
			// closeMenuItem
			// 
			this.closeMenuItem.Image = global::PrideLix.Forms.Properties.Resources.Close_16;
			this.closeMenuItem.Name = "closeMenuItem";
			this.closeMenuItem.Size = new System.Drawing.Size(124, 22);
			this.closeMenuItem.Text = "Close";
			this.closeMenuItem.Click += new System.EventHandler(this.CloseMenuItem_Click);
			// 
			// myCaption
			// 
			this.myCaption.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.myCaption.ContextMenuStrip = this.controlContextMenuStrip;
			this.myCaption.ControlHoverColor = System.Drawing.Color.Empty;
			this.myCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.myCaption.HelpButton = true;
			this.myCaption.Icon = ((System.Drawing.Icon)(resources.GetObject("myCaption.Icon")));
			this.myCaption.Location = new System.Drawing.Point(0, 0);
			this.myCaption.MaxImage = ((System.Drawing.Image)(resources.GetObject("myCaption.MaxImage")));
			this.myCaption.MaximizeBox = true;
			this.myCaption.MinimizeBox = true;
			this.myCaption.Name = "myCaption";
			this.myCaption.ShowClose = true;
			this.myCaption.ShowIcon = true;
			this.myCaption.Size = new System.Drawing.Size(410, 32);
			this.myCaption.TabIndex = 1;
			this.myCaption.ToggleControl += new System.EventHandler(this.Caption_ToggleControl);
			this.myCaption.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Caption_HelpRequested);
			this.myCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CaptionPanel_MouseDown);
			// 
			// CustomTitleForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(410, 400);
			this.ControlBox = false;
			this.Controls.Add(this.myCaption);
			this.DoubleBuffered = true;
			this.Name = "CustomTitleForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.controlContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
    }


	/// <summary>
	/// Design-time support that lets the caption and its tool strip be selected and edited as child
	/// controls while the form is open in the designer.
	/// </summary>
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	internal class CustomTitleFormDesigner : ControlDesigner
	{
        #region Initialize

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            if (Control is CustomTitleForm)
            {
                CustomTitleForm myForm = Control as CustomTitleForm;
                EnableDesignMode(myForm.myCaption, "Title Bar");
                EnableDesignMode(myForm.ToolStrip, "Tool Strip");
            }
        }

        #endregion
    }
}
