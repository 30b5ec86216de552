/*
 * Shows a feature's current style in a small preview with a drop-down button beside it, and lets
 * the user pick another style from a StylesPreviewControl hosted in a popup. Assigning Feature
 * fills the list and resolves the current style through Controller, so SetController should run
 * first; without a controller Selected becomes null. Clicking the preview or the button toggles
 * the popup. A pick in the list updates the preview, writes a StyleRef to the feature and closes
 * the popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Controls.PopupControl;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;
using Popup = TalsaTor.Controls.PopupControl.Popup;

namespace TalsaTor.Controls.StyleControls
{
    public class StyleDropDown : UserControl, IControllable
    {
        private IFeature m_feature;
        private Popup m_popup;
        private StylePreviewControl myStylePreviewControl;
        private Button myChooseStyleButton;
        private StylesPreviewControl myStylesPreviewControl;
        /// <summary>
        /// True while a popup from DoOpenPopup is shown; the selection handler resets it after
        /// closing the popup.
        /// </summary>
        private bool m_opened = false;
        private IContainer components = null;

        public StyleDropDown()
        {
            InitializeComponent();
            // The list takes no part in this control's own layout; DoOpenPopup hands it to the
            // popup instead.
            myStylesPreviewControl.Visible = false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStyle Selected
        {
            get => myStylePreviewControl.Style;
            set
            {
                // The single preview is set before the list, so when the list raises
                // SelectionChanged the handler finds both styles equal and returns without writing
                // Feature.Style.
                myStylePreviewControl.Style = value;
                myStylesPreviewControl.SelectedStyle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFeature Feature
        {
            get => m_feature;
            internal set
            {
                if (m_feature == value) return;

                m_feature = value;
                myStylePreviewControl.FeatureType = FeatureHelper.GetFetureType(m_feature);
                myStylesPreviewControl.PreviewWidth = Width;
                Utility.Initialize(myStylesPreviewControl, m_feature);
                Selected = Controller?.StyleManager.ResolveStyle(Feature);
                Invalidate();
            }
        }

        public IController Controller { get; private set; }

        private void DoOpenPopup()
        {
            // A click while open closes the popup; otherwise a new Popup is built around the same
            // list each time, twice this control's width (198 for the default 99) and 250 high.
            if (m_popup != null && m_opened)
            {
                m_popup.Close();
                m_opened = false;
            }
            else
            {
                m_popup = new Popup(myStylesPreviewControl) {Width = Width * 2, Height = 250};
                m_opened = true;
                m_popup.Show(this);
            }
        }

        private void ChooseStyleButton_Click(object sender, EventArgs e)
        {
            DoOpenPopup();
        }

        private void StylePreviewControl_MouseClick(object sender, MouseEventArgs e)
        {
            DoOpenPopup();
        }

        private void StylesPreviewControl_SelectionChanged(object sender, EventArgs e)
        {
            if (myStylePreviewControl.Style == myStylesPreviewControl.SelectedStyle) return;
            myStylePreviewControl.Style = myStylesPreviewControl.SelectedStyle;
            myStylePreviewControl.Invalidate();
            // The feature gets a new StyleRef only for a real pick; a null selection or a missing
            // feature leaves it untouched.
            if (myStylesPreviewControl.SelectedStyle != null && Feature != null)
                Feature.Style = new StyleRef(myStylesPreviewControl.SelectedStyle);
            m_popup?.Close();
            m_opened = false;
        }

        public bool SetController(IController controller)
        {
            Controller = controller;
            return true;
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
            this.myChooseStyleButton = new System.Windows.Forms.Button();
            this.myStylePreviewControl = new TalsaTor.Controls.StyleControls.StylePreviewControl();
            this.myStylesPreviewControl = new TalsaTor.Controls.StyleControls.StylesPreviewControl();
            this.SuspendLayout();
            // 
            // myChooseStyleButton
            // 
            this.myChooseStyleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.myChooseStyleButton.Image = global::TalsaTor.Controls.Properties.Resources.bullet_arrow_down;
            this.myChooseStyleButton.Location = new System.Drawing.Point(77, 0);
            this.myChooseStyleButton.Margin = new System.Windows.Forms.Padding(0);
            this.myChooseStyleButton.Name = "myChooseStyleButton";
            this.myChooseStyleButton.Size = new System.Drawing.Size(22, 87);
            this.myChooseStyleButton.TabIndex = 1;
            this.myChooseStyleButton.UseVisualStyleBackColor = true;
            this.myChooseStyleButton.Click += new System.EventHandler(this.ChooseStyleButton_Click);
            // 
            // myStylePreviewControl
            // 
            this.myStylePreviewControl.AutoScroll = true;
            this.myStylePreviewControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.myStylePreviewControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.myStylePreviewControl.CausesValidation = false;
            this.myStylePreviewControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myStylePreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myStylePreviewControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myStylePreviewControl.Location = new System.Drawing.Point(0, 0);
            this.myStylePreviewControl.Margin = new System.Windows.Forms.Padding(0);
            this.myStylePreviewControl.Name = "myStylePreviewControl";
            this.myStylePreviewControl.Size = new System.Drawing.Size(77, 87);
            this.myStylePreviewControl.TabIndex = 0;
            this.myStylePreviewControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StylePreviewControl_MouseClick);
            // 
            // myStylesPreviewControl
            // 
            this.myStylesPreviewControl.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.myStylesPreviewControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myStylesPreviewControl.CausesValidation = false;
            this.myStylesPreviewControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myStylesPreviewControl.Location = new System.Drawing.Point(5, -32);
            this.myStylesPreviewControl.Margin = new System.Windows.Forms.Padding(0);
            this.myStylesPreviewControl.Name = "myStylesPreviewControl";
            this.myStylesPreviewControl.PreviewAutoSize = true;
            this.myStylesPreviewControl.PreviewHeight = 20;
            this.myStylesPreviewControl.PreviewWidth = 20;
            this.myStylesPreviewControl.Size = new System.Drawing.Size(31, 82);
            this.myStylesPreviewControl.TabIndex = 2;
            this.myStylesPreviewControl.Visible = false;
            this.myStylesPreviewControl.SelectionChanged += new System.EventHandler<System.EventArgs>(this.StylesPreviewControl_SelectionChanged);
            // 
            // StyleDropDown
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.myStylePreviewControl);
            this.Controls.Add(this.myChooseStyleButton);
            this.Controls.Add(this.myStylesPreviewControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StyleDropDown";
            this.Size = new System.Drawing.Size(99, 87);
            this.ResumeLayout(false);
        }
    }
}
