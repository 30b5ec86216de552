/*
 * Draws a preview swatch of a style. The style is rendered once into a cached image by a renderer
 * that all instances share, and each paint draws that image at the top-left corner. Setting Style
 * clears the cache and invalidates, so the next paint renders it again. Selected changes only the
 * colours and the border. When FeatureType is Unknown, the style's own feature type is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TalsaTor.Core.Rendering;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls.StyleControls
{
	using Interfaces = TalsaTor.Interfaces;

	[DefaultBindingProperty("Style")]
	public class StylePreviewControl : UserControl
    {
		private static IMapRenderer s_renderer;

		private IStyle m_style;
		private Image m_cachedImage;
		private IContainer components = null;

		#region Construction

		public StylePreviewControl()
		{
			InitializeComponent();
			this.AutoValidate = AutoValidate.EnableAllowFocusChange;
			this.CausesValidation = false;

			// The first instance creates the static renderer, and later instances reuse it.
			if (s_renderer == null)
				s_renderer = TalsaTor.Core.RenderFactory.Create("Skia");
		}

		#endregion
		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public IStyle Style
        {
            get { return m_style; }
            set { m_style = value; m_cachedImage = null; Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public string StyleText { get; set; }

		private bool m_selected = false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Selected
        {
            get { return m_selected; }
            set
            {
                if (m_selected == value)
                    return;

                m_selected = value;
                BackColor = m_selected ? SystemColors.ActiveCaption : SystemColors.ControlLightLight;
                BorderStyle = (m_selected) ? BorderStyle.FixedSingle : BorderStyle.None;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FeatureType FeatureType { get; set; }
		
		#endregion
		#region Events

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint(e);
            // Nothing is drawn in the designer, before the window handle exists, or without a
            // style; the base paint still runs in those cases.
            if ((DesignMode || !IsHandleCreated) ||
                m_style == null)
                return;

            FeatureType featureType = (FeatureType == FeatureType.Unknown) ? m_style.ToFeatureType() : FeatureType;

			// create the image and draw the style swatch to it
			if (m_cachedImage == null)
				m_cachedImage = RenderHelper.GetPreview(s_renderer, ClientRectangle.Size, m_style, featureType, StyleText);

			// If GetPreview returns null, only the background shows.
			if (m_cachedImage != null)
				e.Graphics.DrawImage(m_cachedImage, new Point( 0, 0 ));
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}
		
		#endregion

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
			this.SuspendLayout();
			// 
			// StylePreviewControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoScroll = true;
			this.AutoValidate = AutoValidate.EnableAllowFocusChange;
			this.BackColor = SystemColors.ControlLightLight;
			this.CausesValidation = false;
			this.Cursor = Cursors.Hand;
			this.DoubleBuffered = true;
			this.Name = "StylePreviewControl";
			this.Size = new Size(64, 64);
			this.ResumeLayout(false);
		}
	}
}
