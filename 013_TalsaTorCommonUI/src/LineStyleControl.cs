/*
 * A WinForms control that edits a LineStyle. A BindingSource ties the width spinner to the style's
 * Width, the combo box is filled with LineType values when the control loads, and the preview
 * panel is painted as a plain WhiteSmoke area. Assigning LineStyle swaps the binding source's data
 * and raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TalsaTor.Data.StyleModel;
using TalsaTor.Common;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// A control that displays and updates line styles
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    public class LineStyleControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for LineStyle; null until a style is assigned.
        /// </summary>
        private LineStyle m_lineStyle;
        private Panel myLinePreviewPanel;
        private BindingSource lineStyleBindingSource;
        private NumericUpDown widthNumericUpDown;
        private ComboBox lineTypeComboBox;
        private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineStyleControl"/> class.
        /// </summary>
        public LineStyleControl() => InitializeComponent();

        /// <summary>
        /// Gets or sets the style to display on the control.
        /// </summary>
        /// <value>A <see cref="LineStyle"/> representing format info for drawing boundaries</value>
        [Bindable(true), DefaultValue(null)]
        public LineStyle LineStyle
        {
            get => m_lineStyle;
            set
            {
                // Assigning the same style again does nothing, so no rebinding and no
                // PropertyChanged.
                if (m_lineStyle == value)
                    return;

                m_lineStyle = value;
                // With null, binding to the LineStyle type keeps the Width binding's schema with
                // no item to edit.
                lineStyleBindingSource.DataSource = (object)value ?? typeof(LineStyle);

                NotifyPropertyChanged("LineStyle");
            }
        }

        #region INPC
        /// <summary>
        /// Event that fires when a property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="info">The string identifying the property that changed and must be updated in the UI.</param>
        protected void NotifyPropertyChanged(String info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #endregion

        /// <summary>
        /// The preview only clears to WhiteSmoke; no line is drawn from the style.
        /// </summary>
        private void LinePreviewPanel_Paint(object sender, PaintEventArgs e) => e.Graphics.Clear(Color.WhiteSmoke);

        #region Event Handling

        private void LineTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The list is set at load; the combo box's selection is not bound to the style.
        /// </summary>
        private void LineStyleControl_Load(object sender, EventArgs e) => lineTypeComboBox.DataSource = EnumList.Of<LineType>();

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
        /// BeginInit and EndInit bracket the setup so the binding source and spinner apply their
        /// settings together.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            myLinePreviewPanel = new Panel();
            lineStyleBindingSource = new BindingSource(components);
            widthNumericUpDown = new NumericUpDown();
            lineTypeComboBox = new ComboBox();
            var widthLabel = new Label();
            ((ISupportInitialize)lineStyleBindingSource).BeginInit();
            ((ISupportInitialize)widthNumericUpDown).BeginInit();
            SuspendLayout();
            myLinePreviewPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            myLinePreviewPanel.Location = new Point(3, 3);
            myLinePreviewPanel.Name = "myLinePreviewPanel";
            myLinePreviewPanel.Size = new Size(178, 103);
            myLinePreviewPanel.TabIndex = 0;
            myLinePreviewPanel.Paint += LinePreviewPanel_Paint;
            lineStyleBindingSource.DataSource = typeof(LineStyle);
            widthLabel.AutoSize = true;
            widthLabel.Location = new Point(287, 5);
            widthLabel.Name = "widthLabel";
            widthLabel.Size = new Size(39, 13);
            widthLabel.TabIndex = 1;
            widthLabel.Text = "Width:";
            widthNumericUpDown.DataBindings.Add(new Binding("Value", lineStyleBindingSource, "Width", true));
            widthNumericUpDown.Location = new Point(330, 3);
            widthNumericUpDown.Name = "widthNumericUpDown";
            widthNumericUpDown.Size = new Size(45, 21);
            widthNumericUpDown.TabIndex = 2;
            lineTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            lineTypeComboBox.FormattingEnabled = true;
            lineTypeComboBox.Location = new Point(330, 29);
            lineTypeComboBox.Name = "lineTypeComboBox";
            lineTypeComboBox.Size = new Size(86, 21);
            lineTypeComboBox.TabIndex = 3;
            lineTypeComboBox.SelectedIndexChanged += LineTypeComboBox_SelectedIndexChanged;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(lineTypeComboBox);
            Controls.Add(widthLabel);
            Controls.Add(widthNumericUpDown);
            Controls.Add(myLinePreviewPanel);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "LineStyleControl";
            Size = new Size(438, 109);
            Load += LineStyleControl_Load;
            ((ISupportInitialize)lineStyleBindingSource).EndInit();
            ((ISupportInitialize)widthNumericUpDown).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
