/*
 * Shows a dialog where the user picks a rectangular map area for export at a chosen scale and
 * output resolution. The constructor clones the host map into an embedded MapControl. It turns the
 * host view's visible extents into an image-space rectangle, m_selectedArea, whose width and
 * height fill the size box. Two extents move together: m_pageExtents is the page in world units,
 * and m_screenExtents is that page grown by a quarter of its width and height. Scale changes, a
 * typed size or a drawn selection recompute both, and the preview viewport is then set to
 * m_screenExtents. After each rendered frame the page rectangle is painted over the preview, and
 * the chosen resolution is saved to settings when the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Controls.Input;
using TalsaTor.Controls.Properties;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using ProjectionHelper = TalsaTor.Geographic.Projections.ProjectionHelper;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Controls
{
  public class SelectAreaForm : BaseForm
  {
    /// <summary>
    /// World extents shown in the preview, kept as the page extents plus a margin so the page sits
    /// inside surrounding map context.
    /// </summary>
    private Extents m_screenExtents;
    private Extents m_pageExtents;
    private readonly IMapView m_view;
    private SelectAreaDrawHandler m_handler;
    /// <summary>
    /// Page size in image units, first derived from the host view's extents; PageSize and
    /// GetPageSize scale it.
    /// </summary>
    private RectangleF m_selectedArea;
    private MapControl myMapControl;
    private ToolStrip toolStrip1;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripLabel toolStripLabel2;
    private ToolStripComboBox myScaleComboBox;
    private ToolStripLabel toolStripLabel1;
    private ToolStripLabel toolStripLabel3;
    private ToolStripComboBox myResolutionComboBox;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripTextBox myPageSizeTextBox;
    private Panel panel1;
    private Button myCloseButton;
    private Button myOKButton;
    private Button mySelectButton;

    private readonly LineStyle m_innerLine = new LineStyle(new ColourType(Colours.White, 128));
    private readonly FillStyle m_fillStyle = new SolidFillStyle(new ColourType(Colours.LightGray, 128));
    private readonly LineStyle m_outerLine = new LineStyle(new ColourType(Colours.Black, 128), 2);
    private readonly LabelStyle m_labelStyle = new LabelStyle {Offset = new OffsetType(ContentAlignmentType.BottomCenter), Font = new FontType {  Size = 48, Colour = Colours.DarkGray}};
    private System.ComponentModel.IContainer components = null;

    public SelectAreaForm(IController controller, IMap map, IMapView view)
    {
      InitializeComponent();

      // Cloned so the preview viewport, which receives this object below, does not share the host
      // view's extents instance.
      m_screenExtents = view.Viewport.Extents.Clone();
      m_view = view;
      PrintScale = (double)view.MapScale;

      // Unprojecting and then mapping to image space gives the host view's rectangle in image
      // units.
      var unprojected = ProjectionHelper.Unproject(view.Projection, view.Viewport.Extents);
      m_selectedArea = view.WorldToImage(unprojected);
      myPageSizeTextBox.Text = $@"{m_selectedArea.Width}, {m_selectedArea.Height}";

      myMapControl.SetController(controller);
      // create a clone of the map to use for display, so that we can be sure we don't have circular references, for example
      // with the messages collection.
      myMapControl.Map = map.Clone();
      myMapControl.Viewport.Extents = m_screenExtents;

      myScaleComboBox.Items.AddRange(TalsaTor.Geographic.Scale.StandardScales);
      ShowResolution = true;

      // copy the full screen values or our main form
      var mainForm = (object) controller.UIManager.MainForm as Form;
      if (mainForm != null)
      {
        WindowState = mainForm.WindowState;
        Bounds = mainForm.Bounds;
      }
    }

    public bool ShowResolution
    {
      get { return toolStripLabel3.Visible; }
      // The getter reads only the label, so the label and combo must be kept in step through this
      // setter.
      set { toolStripLabel3.Visible = myResolutionComboBox.Visible = value; }
    }

    public double PrintScale { get; set; }

    public Extents PageExtents => m_pageExtents;

    public float Resolution
    {
      get
      {
        float resolution;
        // Invariant culture lets the items such as "0.25" parse the same in every locale; empty or
        // unparseable text falls back to 1.
        if (float.TryParse(myResolutionComboBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out resolution))
          return resolution;
        else
          return 1;
      }
      set
      {
        // Selects an item whose parsed value equals the given value; if none matches, the current
        // selection stays.
        foreach (object item in myResolutionComboBox.Items)
        {
          if (!float.TryParse(item as string, NumberStyles.Float, CultureInfo.InvariantCulture, out float resolution)) continue;
          if (resolution == value)
            myResolutionComboBox.SelectedItem = item;
        }
      }
    } 

    public Rectangle PageSize
    {
      get
      {
        float resolution = Resolution;
        // Example: a selected area of 800 by 600 at resolution 2 gives 1600 by 1200, with
        // fractions truncated by the int casts.
        return new Rectangle(0, 0, (int)(m_selectedArea.Width * resolution), (int)(m_selectedArea.Height * resolution));
      }
    }

    private void InitViewport()
    {
      // set the size of the view port based on the screen size, page size, and print scale
      m_pageExtents = myMapControl.GetPageExtents(GetPageSize(), m_screenExtents, PrintScale);
      // Inflate runs on a clone, leaving m_pageExtents untouched while the preview gets a wider
      // view around it.
      m_screenExtents = m_pageExtents.Clone().Inflate(m_pageExtents.Width / 4, m_pageExtents.Height / 4);
    }

    private Size GetSize()
    {
      if (PrideLix.Utility.StringHelper.IsNullOrEmpty(myPageSizeTextBox.Text.Trim()))
        return Size.Empty;

      // Accepts "W, H", "W;H" or "WxH"; int.TryParse tolerates the leading space in " 600". Three
      // parts or non-integers give Size.Empty.
      string[] split = myPageSizeTextBox.Text.Trim().Split(',', ';', 'x');
      if (split == null || split.Length != 2)
        return Size.Empty;

      if (!int.TryParse(split[0], out int width))
        return Size.Empty;

      if (!int.TryParse(split[1], out int height))
        return Size.Empty;

      return new Size(width, height);
    }

    private SizeF GetPageSize()
    {
      // Example: a width of 920 becomes 920 / 92 * 100 = 1000.
      return new SizeF((float)(m_selectedArea.Width / 92f * 100d), (float)(m_selectedArea.Height / 92f * 100d));
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      myMapControl.Renderer.FrameFinish += Renderer_FrameFinish;
      
      // The handler is detached while the text is set, so showing the initial scale cannot trigger
      // a rescale.
      myScaleComboBox.SelectedIndexChanged -= ScaleComboBox_SelectedIndexChanged;
      myScaleComboBox.Text = $"1:{PrintScale:N0}";
      myScaleComboBox.SelectedIndexChanged += ScaleComboBox_SelectedIndexChanged;

      // Restores the saved resolution, defaulting to 1 when none is stored.
      Resolution = Configuration.Current.Settings.Fields.Get("ExportImage.Resolution", 1f);

      // Needs PrintScale and m_screenExtents from the constructor; the preview is then reframed
      // around the page.
      InitViewport();
      myMapControl.Viewport.Extents = m_screenExtents;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);

      // Pairs with the subscription in OnLoad so no page overlay is drawn after closing.
      myMapControl.Renderer.FrameFinish -= Renderer_FrameFinish;
      // Saved on every close, including Cancel and Escape.
      Configuration.Current.Settings.Fields.Set("ExportImage.Resolution", Resolution);
    }

    protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
    {
      base.OnPreviewKeyDown(e);

      // KeyPreview is set in the designer, so Escape reaches the form even when a child control
      // has focus.
      if (e.KeyCode == Keys.Escape)
      {
        DialogResult = DialogResult.Cancel;
        Close();
      }
    }

    private void MapControl_ViewportChanged(object sender, EventArgs e)
    {
      // Skips changes that arrive before OnLoad has computed the page extents.
      if (m_pageExtents.IsNullOrEmpty()) return;

      // just update the page extents
      m_pageExtents.Center = myMapControl.Viewport.Center;
      myScaleComboBox.Text = myMapControl.MapScale.ForDisplay(100).ToString();
    }

    private void ScaleComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // A cast failure or a null selection is handled by the catch below, which only traces the
        // error.
        var scale = (Scale)myScaleComboBox.SelectedItem;
        if (scale == 0) return;

        // set the print scale
        PrintScale = (double)scale;

        // this will update the current map
        myMapControl.MapScale = scale;

        // Recomputes the page for the new scale, then reframes and redraws the preview.
        InitViewport();
        myMapControl.Viewport.Extents = m_screenExtents;
        myMapControl.RefreshGraphics();
      }
      catch (Exception err)
      {
        Trace.TraceError("SelectAreaForm.ScaleComboBox_SelectedIndexChanged: Error parsing value:\r\n{0}", err);
      }
    }

    private void PageSizeTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == '\r' || e.KeyChar == '\n')
      {
        // set the selected area to be the indicated size
        m_selectedArea.Size = GetSize();
        myPageSizeTextBox.Text = $@"{m_selectedArea.Width}, {m_selectedArea.Height}";

        // now update the graphics
        m_pageExtents = m_view.Viewport.ScreenToWorld(m_selectedArea);
        m_screenExtents = m_pageExtents.Clone().Inflate(m_pageExtents.Width / 4, m_pageExtents.Height / 4);
        myPageSizeTextBox.Text = $@"{m_selectedArea.Width}, {m_selectedArea.Height}";
        myMapControl.Viewport.Extents = m_screenExtents;
        myMapControl.RefreshGraphics();
      }
    }

    private void SelectArea_Click(object sender, EventArgs e)
    {
      // Any earlier drawing handler is unsubscribed and popped first, so only one selection
      // handler is on the input stack.
      if (m_handler != null)
      {
        m_handler.DoneDrawing -= Handler_DoneDrawing;
        myMapControl.PopInputHandler(null);
      }
      m_handler = new SelectAreaDrawHandler(myMapControl);
      m_handler.DoneDrawing += Handler_DoneDrawing;
      myMapControl.PushInputHandler(m_handler);
    }

    private void Handler_DoneDrawing(object sender, EventArgs e)
    {
      // The drawn extents and area become the page; clearing m_handler afterwards stops
      // FrameFinish from reading it.
      m_pageExtents = m_handler.Extents.Clone();
      m_selectedArea = m_handler.Area;
      myPageSizeTextBox.Text = $@"{m_selectedArea.Width}, {m_selectedArea.Height}";
      myMapControl.PopInputHandler(null);
      m_handler = null;
    }

    private void MapControl_SelectedBoundsChanged(object sender, EventArgs e)
    {
      RectangleF pageSize = RectangleF.Empty;
      m_pageExtents = myMapControl.Viewport.ScreenToWorld(pageSize);
      m_screenExtents = m_pageExtents.Clone().Inflate(m_pageExtents.Width / 4, m_pageExtents.Height / 4);
      myPageSizeTextBox.Text = $@"{pageSize.Width}, {pageSize.Height}";
      myMapControl.Viewport.Extents = m_screenExtents;
    }
    
    private void Renderer_FrameFinish(object sender, IRenderContext e)
    {
      // Nothing is drawn until page extents exist.
      if (m_pageExtents.IsNullOrEmpty()) return;

      // make sure we start with the handler's extents
      if (m_handler != null && !m_handler.Extents.IsNullOrEmpty())
        m_pageExtents = m_handler.Extents.Clone();
      
      // now draw the page extents
      RectangleF screenExtents = myMapControl.Viewport.WorldToScreen(m_pageExtents);
      e.Renderer.DrawRectangle(e.Surface, screenExtents, m_fillStyle);
      e.Renderer.DrawRectangle(e.Surface, screenExtents, m_innerLine);
      // Growing by one pixel puts the outer line just outside the inner line.
      screenExtents.Inflate(1, 1);
      e.Renderer.DrawRectangle(e.Surface, screenExtents, m_outerLine);
      // The label uses the inflated screen rectangle's width and height.
      string selectionText = $"Selected Area\r\n{screenExtents.Width}\" x {screenExtents.Height}\"";
      e.Renderer.DrawText(e.Surface, screenExtents,  selectionText,m_labelStyle);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Lays out a top toolbar for size, scale and resolution, a left button panel and a filling map
    /// control; OK and Cancel set DialogResult. The constructor may then replace the maximized
    /// state with the main form's.
    /// </summary>
    private void InitializeComponent()
    {
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
      this.myPageSizeTextBox = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
      this.myScaleComboBox = new System.Windows.Forms.ToolStripComboBox();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
      this.myResolutionComboBox = new System.Windows.Forms.ToolStripComboBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.myCloseButton = new System.Windows.Forms.Button();
      this.myOKButton = new System.Windows.Forms.Button();
      this.mySelectButton = new System.Windows.Forms.Button();
      this.myMapControl = new TalsaTor.Controls.MapControl();
      this.toolStrip1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.myPageSizeTextBox,
            this.toolStripSeparator4,
            this.toolStripLabel2,
            this.myScaleComboBox,
            this.toolStripSeparator2,
            this.toolStripLabel3,
            this.myResolutionComboBox});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 14, 0);
      this.toolStrip1.Size = new System.Drawing.Size(877, 37);
      this.toolStrip1.TabIndex = 2;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // toolStripLabel1
      // 
      this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabel1.Image = global::TalsaTor.Controls.Properties.Resources.ImageScale_32x;
      this.toolStripLabel1.Name = "toolStripLabel1";
      this.toolStripLabel1.Size = new System.Drawing.Size(82, 34);
      this.toolStripLabel1.Text = "Size:";
      this.toolStripLabel1.ToolTipText = "Select Report";
      // 
      // myPageSizeTextBox
      // 
      this.myPageSizeTextBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.myPageSizeTextBox.Name = "myPageSizeTextBox";
      this.myPageSizeTextBox.ReadOnly = true;
      this.myPageSizeTextBox.Size = new System.Drawing.Size(200, 37);
      this.myPageSizeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PageSizeTextBox_KeyPress);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(6, 37);
      // 
      // toolStripLabel2
      // 
      this.toolStripLabel2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabel2.Image = global::TalsaTor.Controls.Properties.Resources.Scale_32x;
      this.toolStripLabel2.Name = "toolStripLabel2";
      this.toolStripLabel2.Size = new System.Drawing.Size(92, 34);
      this.toolStripLabel2.Text = "Scale:";
      this.toolStripLabel2.ToolTipText = "Choose Map Scale";
      // 
      // myScaleComboBox
      // 
      this.myScaleComboBox.DropDownWidth = 60;
      this.myScaleComboBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.myScaleComboBox.Name = "myScaleComboBox";
      this.myScaleComboBox.Size = new System.Drawing.Size(200, 37);
      this.myScaleComboBox.ToolTipText = "Choose Map Resolution";
      this.myScaleComboBox.SelectedIndexChanged += new System.EventHandler(this.ScaleComboBox_SelectedIndexChanged);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 37);
      // 
      // toolStripLabel3
      // 
      this.toolStripLabel3.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabel3.Image = global::TalsaTor.Controls.Properties.Resources.Scale_32x;
      this.toolStripLabel3.Name = "toolStripLabel3";
      this.toolStripLabel3.Size = new System.Drawing.Size(136, 34);
      this.toolStripLabel3.Text = "Resolution:";
      this.toolStripLabel3.ToolTipText = "Choose output resolution";
      // 
      // myResolutionComboBox
      // 
      this.myResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.myResolutionComboBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.myResolutionComboBox.Items.AddRange(new object[] {
            "0.25",
            "0.5",
            "1",
            "2",
            "3",
            "4",
            "5"});
      this.myResolutionComboBox.Name = "myResolutionComboBox";
      this.myResolutionComboBox.Size = new System.Drawing.Size(200, 33);
      this.myResolutionComboBox.ToolTipText = "Choose output resolution";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.myCloseButton);
      this.panel1.Controls.Add(this.myOKButton);
      this.panel1.Controls.Add(this.mySelectButton);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel1.Location = new System.Drawing.Point(0, 37);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(180, 549);
      this.panel1.TabIndex = 3;
      // 
      // myCloseButton
      // 
      this.myCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.myCloseButton.Dock = System.Windows.Forms.DockStyle.Top;
      this.myCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.myCloseButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.myCloseButton.Image = global::TalsaTor.Controls.Properties.Resources.Cancel_32x;
      this.myCloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.myCloseButton.Location = new System.Drawing.Point(0, 98);
      this.myCloseButton.Name = "myCloseButton";
      this.myCloseButton.Size = new System.Drawing.Size(180, 49);
      this.myCloseButton.TabIndex = 10;
      this.myCloseButton.Text = "Cancel";
      this.myCloseButton.UseVisualStyleBackColor = true;
      // 
      // myOKButton
      // 
      this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.myOKButton.Dock = System.Windows.Forms.DockStyle.Top;
      this.myOKButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.myOKButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.myOKButton.Image = global::TalsaTor.Controls.Properties.Resources.OK_32x;
      this.myOKButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.myOKButton.Location = new System.Drawing.Point(0, 49);
      this.myOKButton.Name = "myOKButton";
      this.myOKButton.Size = new System.Drawing.Size(180, 49);
      this.myOKButton.TabIndex = 11;
      this.myOKButton.Text = "OK";
      this.myOKButton.UseVisualStyleBackColor = true;
      // 
      // mySelectButton
      // 
      this.mySelectButton.Dock = System.Windows.Forms.DockStyle.Top;
      this.mySelectButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.mySelectButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mySelectButton.Image = global::TalsaTor.Controls.Properties.Resources.Extents_32x;
      this.mySelectButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.mySelectButton.Location = new System.Drawing.Point(0, 0);
      this.mySelectButton.Name = "mySelectButton";
      this.mySelectButton.Size = new System.Drawing.Size(180, 49);
      this.mySelectButton.TabIndex = 12;
      this.mySelectButton.Text = "Select Area";
      this.mySelectButton.UseVisualStyleBackColor = true;
      this.mySelectButton.Click += new System.EventHandler(this.SelectArea_Click);
      // 
      // myMapControl
      // 
      this.myMapControl.AutoScroll = true;
      this.myMapControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myMapControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.myMapControl.Location = new System.Drawing.Point(180, 37);
      this.myMapControl.Margin = new System.Windows.Forms.Padding(0);
      this.myMapControl.Name = "myMapControl";
      this.myMapControl.Size = new System.Drawing.Size(697, 549);
      this.myMapControl.TabIndex = 0;
      this.myMapControl.ViewportChanged += new System.EventHandler(this.MapControl_ViewportChanged);
      // 
      // SelectAreaForm
      // 
      this.AcceptButton = this.myOKButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.CancelButton = this.myCloseButton;
      this.ClientSize = new System.Drawing.Size(877, 586);
      this.Controls.Add(this.myMapControl);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.toolStrip1);
      this.KeyPreview = true;
      this.Margin = new System.Windows.Forms.Padding(658, 90, 658, 90);
      this.MinimizeBox = false;
      this.Name = "SelectAreaForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Select Area";
      this.TopMost = true;
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
