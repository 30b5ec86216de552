/*
 * Builds a scrolling grid of StylePreviewControl tiles, one per entry in Styles, and tracks which
 * style is selected. Assigning Styles disposes the old tiles and creates new ones. Clicking a tile
 * sets SelectedStyle, which marks each tile holding that same style instance and raises
 * SelectionChanged. A null or empty selection disables the control, whose background is then
 * painted like a text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls.StyleControls
{
    public class StylesPreviewControl : UserControl, IControl, ISynchronizeInvoke
    {
        private IReadOnlyList<IStyle> m_styles;
        private FlowLayoutPanel myFlowLayoutPanel;
        private StylePreviewControl stylePreviewControl1;
        private StylePreviewControl stylePreviewControl2;
        private StylePreviewControl stylePreviewControl3;
        private StylePreviewControl stylePreviewControl4;
        private StylePreviewControl stylePreviewControl5;
        private StylePreviewControl stylePreviewControl6;
        private ToolTip myToolTip;
        private IStyle m_selected = Style.Empty;
        private IContainer components = null;

        public StylesPreviewControl()
        {
            InitializeComponent();
            CausesValidation = false;
            // Removes the six sample tiles the designer adds, so the panel stays empty until
            // Styles is assigned.
            myFlowLayoutPanel.Controls.Clear();
            PreviewWidth = 50;
        }

        public event EventHandler<EventArgs> SelectionChanged;

        public void Clear()
        {
            // Assigning null disposes all tiles; clearing the selection afterwards disables the
            // control without raising SelectionChanged.
            Styles = null;
            SelectedStyle = null;
            Invalidate();
        }

        public void SetSelectedStyle(IStyle style, bool refresh = false)
        {
            // Styles are compared by reference, since == on the interface type IStyle is reference
            // equality; refresh forces the tile marks to be rebuilt for an unchanged style.
            if (m_selected == style && !refresh) return;
            m_selected = style;

            // Every tile is unmarked first; if the list holds the same instance twice, both get
            // marked and the first is scrolled into view.
            myFlowLayoutPanel.Controls.OfType<StylePreviewControl>()
                .ToList().ForEach(x => x.Selected = false);

            if (m_selected.IsNullOrEmpty())
            {
                Enabled = false;
            }
            else
            {
                Enabled = true;
                myFlowLayoutPanel.Controls.OfType<StylePreviewControl>()
                    .Where(x => x.Style == m_selected).ToList()
                    .ForEach(x => x.Selected = true);

                var item = myFlowLayoutPanel.Controls.OfType<StylePreviewControl>()
                    .FirstOrDefault(x => x.Selected);
                if (item != null) myFlowLayoutPanel.ScrollControlIntoView(item);
                myFlowLayoutPanel.Invalidate(true);
            }
        }

        public void Close()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IReadOnlyList<IStyle> Styles
        {
            get => m_styles;
            set
            {
                m_styles = value;
                Initialize();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStyle SelectedStyle
        {
            get => m_selected;
            set
            {
                // The event fires only for a change to a non-null style; setting null clears the
                // marks silently.
                if (m_selected == value) return;
                SetSelectedStyle(value, true);
                if (m_selected != null) SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int PreviewWidth { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int PreviewHeight { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool PreviewAutoSize { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FeatureType FeatureType { get; set; }

        /// <summary>
        /// Tooltips are detached and old tiles disposed before the null check, so assigning null
        /// still empties the panel; layout is suspended while adding so the panel lays out once.
        /// </summary>
        private void Initialize()
        {
            var oldControls = myFlowLayoutPanel.Controls.Cast<Control>().ToList();
            myFlowLayoutPanel.Controls.Clear();
            foreach (var old in oldControls)
            {
                myToolTip.SetToolTip(old, null);
                old.Dispose();
            }

            if (m_styles == null) return;
            myFlowLayoutPanel.SuspendLayout();
            SuspendLayout();
            foreach (var style in m_styles)
            {
                // FeatureType is copied into each tile only here, so later changes take effect
                // only when Styles is assigned again; this size is replaced by ResizeItems below.
                var control = new StylePreviewControl
                {
                    Size = new Size(PreviewWidth, PreviewHeight),
                    Style = style,
                    StyleText = style.Name,
                    FeatureType = FeatureType
                };
                myToolTip.SetToolTip(control, style.Name);
                control.Click += PreviewControl_Click;
                myFlowLayoutPanel.Controls.Add(control);
            }

            myFlowLayoutPanel.ResumeLayout(true);
            ResumeLayout(true);
            ResizeItems();
            myFlowLayoutPanel.PerformLayout();
            Invalidate(true);
        }


        private int GetWidth()
        {
            // With tiles present, each is a third of Width less a vertical scroll bar, made
            // square: for Width 253 and a 17-pixel scroll bar, (253 - 17) / 3 = 78 by 78.
            if (myFlowLayoutPanel.Controls.Count == 0) return PreviewWidth;
            var width = (Width - SystemInformation.VerticalScrollBarWidth) / 3;
            return width;
        }

        private void ResizeItems()
        {
            var width = GetWidth();
            foreach (Control control in myFlowLayoutPanel.Controls)
                control.Size = new Size(width, width);
        }

        private void FlowLayoutPanel_Scroll(object sender, ScrollEventArgs e)
        {
            Invalidate(true);
        }

        private void PreviewControl_Click(object sender, EventArgs e)
        {
            // The clicked tile is marked at once; if its style is already selected the
            // SelectedStyle setter returns early and these marks remain.
            if (!(sender is StylePreviewControl control)) return;
            myFlowLayoutPanel.Controls.OfType<StylePreviewControl>().ToList()
                .ForEach(x => x.Selected = false);
            control.Selected = true;
            SelectedStyle = control.Style;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!Enabled)
            {
                var renderer = new VisualStyleRenderer(VisualStyleElement.TextBox.TextEdit.Normal);
                renderer.DrawBackground(e.Graphics, e.ClipRectangle);
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Without PreviewAutoSize, a resize only reflows tiles at their current size.
            if (PreviewAutoSize) ResizeItems();
            else
                myFlowLayoutPanel.PerformLayout();
        }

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
            this.components = new System.ComponentModel.Container();
            this.myFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.stylePreviewControl1 = new TalsaTor.Controls.StyleControls.StylePreviewControl();
            this.stylePreviewControl2 = new TalsaTor.Controls.StyleControls.StylePreviewControl();
            this.stylePreviewControl3 = new TalsaTor.Controls.StyleControls.StylePreviewControl();
            this.stylePreviewControl4 = new TalsaTor.Controls.StyleControls.StylePreviewControl();
            this.stylePreviewControl5 = new TalsaTor.Controls.StyleControls.StylePreviewControl();
            this.stylePreviewControl6 = new TalsaTor.Controls.StyleControls.StylePreviewControl();
            this.myToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.myFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myFlowLayoutPanel
            // 
            this.myFlowLayoutPanel.AutoScroll = true;
            this.myFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myFlowLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.myFlowLayoutPanel.Controls.Add(this.stylePreviewControl1);
            this.myFlowLayoutPanel.Controls.Add(this.stylePreviewControl2);
            this.myFlowLayoutPanel.Controls.Add(this.stylePreviewControl3);
            this.myFlowLayoutPanel.Controls.Add(this.stylePreviewControl4);
            this.myFlowLayoutPanel.Controls.Add(this.stylePreviewControl5);
            this.myFlowLayoutPanel.Controls.Add(this.stylePreviewControl6);
            this.myFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.myFlowLayoutPanel.Name = "myFlowLayoutPanel";
            this.myFlowLayoutPanel.Size = new System.Drawing.Size(253, 326);
            this.myFlowLayoutPanel.TabIndex = 0;
            this.myFlowLayoutPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.FlowLayoutPanel_Scroll);
            // 
            // stylePreviewControl1
            // 
            this.stylePreviewControl1.AutoScroll = true;
            this.stylePreviewControl1.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.stylePreviewControl1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.stylePreviewControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stylePreviewControl1.CausesValidation = false;
            this.stylePreviewControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.stylePreviewControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stylePreviewControl1.Location = new System.Drawing.Point(3, 3);
            this.stylePreviewControl1.Name = "stylePreviewControl1";
            this.stylePreviewControl1.Size = new System.Drawing.Size(98, 91);
            this.stylePreviewControl1.TabIndex = 0;
            // 
            // stylePreviewControl2
            // 
            this.stylePreviewControl2.AutoScroll = true;
            this.stylePreviewControl2.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.stylePreviewControl2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.stylePreviewControl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stylePreviewControl2.CausesValidation = false;
            this.stylePreviewControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.stylePreviewControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stylePreviewControl2.Location = new System.Drawing.Point(107, 3);
            this.stylePreviewControl2.Name = "stylePreviewControl2";
            this.stylePreviewControl2.Size = new System.Drawing.Size(98, 91);
            this.stylePreviewControl2.TabIndex = 1;
            // 
            // stylePreviewControl3
            // 
            this.stylePreviewControl3.AutoScroll = true;
            this.stylePreviewControl3.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.stylePreviewControl3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.stylePreviewControl3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stylePreviewControl3.CausesValidation = false;
            this.stylePreviewControl3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.stylePreviewControl3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stylePreviewControl3.Location = new System.Drawing.Point(3, 100);
            this.stylePreviewControl3.Name = "stylePreviewControl3";
            this.stylePreviewControl3.Size = new System.Drawing.Size(98, 91);
            this.stylePreviewControl3.TabIndex = 2;
            // 
            // stylePreviewControl4
            // 
            this.stylePreviewControl4.AutoScroll = true;
            this.stylePreviewControl4.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.stylePreviewControl4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.stylePreviewControl4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stylePreviewControl4.CausesValidation = false;
            this.stylePreviewControl4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.stylePreviewControl4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stylePreviewControl4.Location = new System.Drawing.Point(107, 100);
            this.stylePreviewControl4.Name = "stylePreviewControl4";
            this.stylePreviewControl4.Size = new System.Drawing.Size(98, 91);
            this.stylePreviewControl4.TabIndex = 3;
            // 
            // stylePreviewControl5
            // 
            this.stylePreviewControl5.AutoScroll = true;
            this.stylePreviewControl5.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.stylePreviewControl5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.stylePreviewControl5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stylePreviewControl5.CausesValidation = false;
            this.stylePreviewControl5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.stylePreviewControl5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stylePreviewControl5.Location = new System.Drawing.Point(3, 197);
            this.stylePreviewControl5.Name = "stylePreviewControl5";
            this.stylePreviewControl5.Size = new System.Drawing.Size(98, 91);
            this.stylePreviewControl5.TabIndex = 4;
            // 
            // stylePreviewControl6
            // 
            this.stylePreviewControl6.AutoScroll = true;
            this.stylePreviewControl6.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.stylePreviewControl6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.stylePreviewControl6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stylePreviewControl6.CausesValidation = false;
            this.stylePreviewControl6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.stylePreviewControl6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stylePreviewControl6.Location = new System.Drawing.Point(107, 197);
            this.stylePreviewControl6.Name = "stylePreviewControl6";
            this.stylePreviewControl6.Size = new System.Drawing.Size(98, 91);
            this.stylePreviewControl6.TabIndex = 5;
            // 
            // StylesPreviewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CausesValidation = false;
            this.Controls.Add(this.myFlowLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "StylesPreviewControl";
            this.Size = new System.Drawing.Size(253, 326);
            this.myFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
