/*
 * Runs a dialog where the user picks a geographic coordinate by clicking the map view or by typing
 * it as geographic or UTM text, and draws a red target at the current choice after each rendered
 * map frame. The constructor starts at the viewport centre, converted to latitude and longitude
 * through the layer's map projection. OnLoad subscribes to the renderer and the map's mouse
 * clicks, and OnClosed undoes both and restores the cursor, so these two must stay paired. The
 * Coordinate property is the shared state. Its setter redraws the map and refreshes the read-only
 * labels, while the two text boxes keep each other in step through a re-entry flag.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using TalsaTor.Core;

namespace TalsaTor.Features.Controls
{
    /// <summary>Form used to help a user pick a coordinate on a map view.</summary>
    public class CoordinatePromptForm : BaseDialog
    {
        #region constructors (1)

        /// <summary>Constructor.</summary>
        public CoordinatePromptForm(FeaturesLayer layer, IMapForm mapForm)
        {
            InitializeComponent();

            // Both arguments are checked before anything else, because the cursor change and the
            // projection call below already use them.
            MapForm = mapForm ?? throw new ArgumentNullException("mapForm");

            Layer = layer ?? throw new ArgumentNullException("layer");

            MapForm.Cursor = Cursors.Cross;

            // The cast assumes the projection's Unproject returns a GeographicCoordinate for this
            // map.
            var latlon = (GeographicCoordinate)Layer.Map.Projection.Unproject(mapForm.Viewport.Center);
            Zone = UTMZone.FromLatLon(latlon).ToString();
            // At this point the format list is not bound yet, so DisplayText writes the labels
            // with the plain ToString. OnLoad rewrites them later.
            Coordinate = latlon;

            mapForm.RefreshGraphics();
        }

        #endregion constructors

        #region properties (4)

        /// <summary>Gets or sets layer that is being edited.</summary>
        public FeaturesLayer Layer { get; set; }

        /// <summary>Gets or sets the map form on which the coordinate is being picked.</summary>
        public IMapForm MapForm { get; set; }

        /// <summary>
        /// The field starts as an empty coordinate rather than null, and the setter replaces null
        /// with an empty one. Drawing and display code therefore never receive null from here.
        /// </summary>
        private TalsaTor.Geographic.GeographicCoordinate m_coordinate = new TalsaTor.Geographic.GeographicCoordinate();
        /// <summary>Gets or sets the coordinate that has been selected by the user.</summary>
        public TalsaTor.Geographic.GeographicCoordinate Coordinate
        {
            get { return m_coordinate; }
            set
            {
                // Equal values return early, so they cause no redraw. The setter never touches the
                // text boxes, so callers that need them updated call DisplayEdit or DisplayEditGeo
                // or DisplayEditUTM themselves.
                if (m_coordinate == value) return;
                m_coordinate = value ?? new TalsaTor.Geographic.GeographicCoordinate();

                // The redraw makes Renderer_FrameFinish draw the target at the new value.
                MapForm.RefreshGraphics();

                DisplayText(m_coordinate);
            }
        }

        /// <summary>Gets or sets the zone label.</summary>
        public string Zone { get; set; }

        #endregion properties

        #region methods (10)

        /// <summary>reaction to load</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This must match the removal in OnClosed. Otherwise the renderer keeps drawing the
            // target and keeps a reference to the closed form.
            MapForm.Renderer.FrameFinish += new EventHandler<IRenderContext>(Renderer_FrameFinish);

            // Only map forms that implement IHaveInput can supply clicks. With any other map form
            // the coordinate can only be typed.
            if (MapForm is IHaveInput h) h.InputHandler.MouseClick += InputHandler_MouseClick;

            myFormatComboBox.DataSource = CoordinateFormats.FormatList;

            // The labels and boxes are rebuilt after the format list is bound, so they use the
            // selected format.
            DisplayText(Coordinate);
            DisplayEdit(Coordinate);
        }

        /// <summary>reaction to mouse click event on MapForm</summary>
        private void InputHandler_MouseClick(object sender, PointerEventArgs e)
        {
            try
            {
                // The click position is in projected map units and is converted back to latitude
                // and longitude. Any failure is only traced, so a bad click never throws into the
                // map's input handling.
                Coordinate = (GeographicCoordinate)Layer.Map.Projection.Unproject(e.ProjectedPosition);
                Zone = TalsaTor.Geographic.Convert.ToUTM(Coordinate).Zone;

                DisplayEdit(Coordinate);

                MapForm.RefreshGraphics();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error \r\n{0}", ex);
            }
        }

        /// <summary>reaction to form closed.</summary>
        protected override void OnClosed(EventArgs e)
        {
            // Removing a new delegate instance works because delegates with the same target and
            // method compare equal to the one added in OnLoad.
            MapForm.Renderer.FrameFinish -= new EventHandler<IRenderContext>(Renderer_FrameFinish);

            if (MapForm is IHaveInput h) h.InputHandler.MouseClick -= InputHandler_MouseClick;

            // With the handler detached, this final redraw leaves the map without the target.
            MapForm.Cursor = Cursors.Default;
            MapForm.RefreshGraphics();

            base.OnClosed(e);
        }

        /// <summary>reaction to map frame drawn</summary>
        private void Renderer_FrameFinish(object sender, IRenderContext e)
        {
            // Converts the coordinate from latitude and longitude to map units, then to screen
            // pixels, on every finished frame.
            var pt = Layer.Map.Projection.Project(m_coordinate);
            var ptf = (PointFType)MapForm.Viewport.WorldToScreen(pt);
            DrawHelper.DrawTarget(e, ptf, Colours.Red, 10, 1);
        }

        /// <summary>
        /// Uses the format name selected in the combo box when there is one. Setting Text raises
        /// GeographicTextBox_TextChanged.
        /// </summary>
        private void DisplayEditGeo(Coordinate coord)
        {
            if (coord.IsNullOrEmpty())
                myGeographicTextBox.Text = string.Empty;
            else
                myGeographicTextBox.Text = myFormatComboBox.SelectedItem == null ? coord.ToString() : coord.ToString(myFormatComboBox.SelectedItem.ToString());
        }

        /// <summary>
        /// Setting Text raises UTMtextBox_TextChanged.
        /// </summary>
        private void DisplayEditUTM(Coordinate coord)
            => myUTMtextBox.Text = coord.IsNullOrEmpty() ? string.Empty : TalsaTor.Geographic.Convert.ToUTM(coord).ToString();

        /// <summary>
        /// Writing the geographic box raises its TextChanged handler. That handler parses the text
        /// back into Coordinate, and its own write to the UTM box is skipped by the flag. The
        /// following UTM write then runs UTMtextBox_TextChanged, which parses again and rewrites
        /// the geographic box. So each call round-trips the value through both text forms.
        /// </summary>
        private void DisplayEdit(Coordinate coord)
        {
            try
            {
                DisplayEditGeo(coord);
                DisplayEditUTM(coord);
            }
            catch (Exception ex)
            {
                Trace.TraceError("error displaying coordinate {0}:\r\n{1}", coord, ex);
            }
        }

        /// <summary>
        /// If the UTM conversion throws, the geographic label has already been updated and the UTM
        /// label keeps its old text.
        /// </summary>
        private void DisplayText(Coordinate coord)
        {
            try
            {
                if (coord.IsNullOrEmpty())
                {
                    myGeographicLabel.Text = string.Empty;
                    myUTMLabel.Text = string.Empty;
                }
                else
                {
                    myGeographicLabel.Text = myFormatComboBox.SelectedItem == null ? coord.ToString() : coord.ToString(myFormatComboBox.SelectedItem.ToString());

                    var UTMcoord = TalsaTor.Geographic.Convert.ToUTM(coord);
                    myUTMLabel.Text = UTMcoord.ToString();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("error dusplaying coordinate {0}:\r\n{1}", coord, ex);
            }
        }

        /// <summary>reaction to text change in UTM box</summary>
        private void UTMtextBox_TextChanged(object sender, EventArgs e)
        {
            // A write to this box made from inside the other TextChanged handler sees the flag set
            // and returns here. The finally block clears the flag, even on the early return.
            bool deadlock = m_isInUpdate;
            if (deadlock) return;
            try
            {
                m_isInUpdate = true;

                // Empty UTM text clears only the geographic label and keeps the current
                // Coordinate.
                if (string.IsNullOrEmpty(myUTMtextBox.Text))
                {
                    myGeographicLabel.Text = string.Empty;
                    return;
                }

                var utmCoord = new UTMCoordinate();
                // Text that does not parse, such as a value still being typed, resets Coordinate
                // to empty. That clears both labels and the geographic box.
                if (!UTMCoordinate.TryParse(myUTMtextBox.Text, out utmCoord))
                    Coordinate = new GeographicCoordinate();
                else
                    Coordinate = TalsaTor.Geographic.Convert.ToGeographic((UTMCoordinate)utmCoord);

                DisplayEditGeo(Coordinate);
            }
            catch (Exception exc)
            {
                Trace.TraceError("Error in text changed box:\r\n{0}", exc);
            }
            finally
            {
                m_isInUpdate = false;
            }
        }

        /// <summary>
        /// Shared by both TextChanged handlers. It is true only while one of them is running.
        /// </summary>
        private bool m_isInUpdate = false;

        /// <summary>reaction to text change in geographic box</summary>
        private void GeographicTextBox_TextChanged(object sender, EventArgs e)
        {
            bool deadlock = m_isInUpdate;
            if (deadlock) return;
            try
            {
                m_isInUpdate = true;

                // Unlike the UTM path, empty geographic text resets Coordinate. It returns before
                // the UTM box is rewritten.
                if (string.IsNullOrEmpty(myGeographicTextBox.Text))
                {
                    Coordinate = new GeographicCoordinate();
                    return;
                }

                // A failed parse keeps the previous Coordinate, so the UTM box below is rewritten
                // from that older value.
                if (!GeographicCoordinate.TryParse(myGeographicTextBox.Text, out GeographicCoordinate coord))
                    myGeographicLabel.Text = string.Empty;
                else
                    Coordinate = coord;

                DisplayEditUTM(Coordinate);
            }
            catch (Exception exc)
            {
                Trace.TraceError("Error in text changed box:\r\n{0}", exc);
            }
            finally
            {
                m_isInUpdate = false;
            }
        }

        /// <summary>reaction to geographic key press</summary>
        private void GeographicTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks typed letters and anything outside digits, whitespace, control keys and the
            // characters ' " , . - :. Pasted text does not go through KeyPress.
            if (char.IsLetter(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            if (char.IsWhiteSpace(e.KeyChar) || char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)
                || e.KeyChar == '\'' || e.KeyChar == '"' || e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-' 
                || e.KeyChar == ':')
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
        }

        /// <summary>reaction to key press in UTM box</summary>
        private void UTMtextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Letters are accepted only while the text is shorter than two characters or the caret
            // is at index 2 or less. For example, with "33" and the caret at 2 a letter is
            // allowed, but with "33U 5" and the caret at 5 it is blocked.
            if (char.IsLetter(e.KeyChar) // very simplistic check
                && (myUTMtextBox.Text.Length < 2 || myUTMtextBox.SelectionStart <= 2))
            {
                e.Handled = false;
                return;
            }

            if (char.IsWhiteSpace(e.KeyChar) || char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
        }

        /// <summary>reaction to seletion in change box</summary>
        private void FormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both boxes are rewritten so the geographic text takes the new format. The round trip
            // in DisplayEdit then updates Coordinate from the reformatted text.
            DisplayEditGeo(Coordinate);
            DisplayEditUTM(Coordinate);
        }

        /// <summary>reaction to OK Button click</summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Coordinate still holds the last value when the dialog closes, for the caller to
            // read.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>reaction to cancel button click</summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion methods

        System.Windows.Forms.Label label2;
        System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox myUTMtextBox;
        private System.Windows.Forms.ComboBox myFormatComboBox;
        private System.Windows.Forms.Label myGeographicLabel;
        private System.Windows.Forms.TextBox myGeographicTextBox;
        private System.Windows.Forms.Label myUTMLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only the designer container is disposed here. The event subscriptions are removed in
        /// OnClosed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a four-column table: the geographic box and format list on row 0, the
        /// geographic label on row 1, the UTM box on row 2 and the UTM label on row 3. It also
        /// wires the inherited OK and Cancel buttons and every handler above.
        /// </summary>
        private void InitializeComponent() {
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.myUTMtextBox = new System.Windows.Forms.TextBox();
        this.myFormatComboBox = new System.Windows.Forms.ComboBox();
        this.myGeographicLabel = new System.Windows.Forms.Label();
        this.myGeographicTextBox = new System.Windows.Forms.TextBox();
        this.myUTMLabel = new System.Windows.Forms.Label();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.myBottomPanel.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        //
        // myBottomPanel
        //
        this.myBottomPanel.Location = new System.Drawing.Point(0, 127);
        this.myBottomPanel.Margin = new System.Windows.Forms.Padding(658, 90, 658, 90);
        this.myBottomPanel.Size = new System.Drawing.Size(387, 48);
        //
        // myCancelButton
        //
        this.myCancelButton.Location = new System.Drawing.Point(197, 12);
        this.myCancelButton.Margin = new System.Windows.Forms.Padding(658, 90, 658, 90);
        this.myCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
        //
        // myOKButton
        //
        this.myOKButton.Location = new System.Drawing.Point(114, 12);
        this.myOKButton.Margin = new System.Windows.Forms.Padding(658, 90, 658, 90);
        this.myOKButton.Click += new System.EventHandler(this.OKButton_Click);
        //
        // label2
        //
        this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(3, 7);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(77, 16);
        this.label2.TabIndex = 16;
        this.label2.Text = "Geographic:";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        //
        // label3
        //
        this.label3.AutoSize = true;
        this.label3.Dock = System.Windows.Forms.DockStyle.Right;
        this.label3.Location = new System.Drawing.Point(41, 53);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(39, 29);
        this.label3.TabIndex = 18;
        this.label3.Text = "UTM:";
        this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        //
        // myUTMtextBox
        //
        this.myUTMtextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.myUTMtextBox.Location = new System.Drawing.Point(86, 56);
        this.myUTMtextBox.Name = "myUTMtextBox";
        this.myUTMtextBox.Size = new System.Drawing.Size(175, 23);
        this.myUTMtextBox.TabIndex = 19;
        this.myUTMtextBox.TextChanged += new System.EventHandler(this.UTMtextBox_TextChanged);
        this.myUTMtextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UTMtextBox_KeyPress);
        //
        // myFormatComboBox
        //
        this.myFormatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.myFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.myFormatComboBox.FormattingEnabled = true;
        this.myFormatComboBox.Location = new System.Drawing.Point(267, 3);
        this.myFormatComboBox.Name = "myFormatComboBox";
        this.myFormatComboBox.Size = new System.Drawing.Size(85, 24);
        this.myFormatComboBox.TabIndex = 20;
        this.myFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.FormatComboBox_SelectedIndexChanged);
        //
        // myGeographicLabel
        //
        this.myGeographicLabel.Dock = System.Windows.Forms.DockStyle.Top;
        this.myGeographicLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.myGeographicLabel.Location = new System.Drawing.Point(86, 30);
        this.myGeographicLabel.Name = "myGeographicLabel";
        this.myGeographicLabel.Size = new System.Drawing.Size(175, 23);
        this.myGeographicLabel.TabIndex = 21;
        this.myGeographicLabel.Text = "<lat, lon>";
        this.myGeographicLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        //
        // myGeographicTextBox
        //
        this.myGeographicTextBox.Dock = System.Windows.Forms.DockStyle.Left;
        this.myGeographicTextBox.Location = new System.Drawing.Point(86, 3);
        this.myGeographicTextBox.Name = "myGeographicTextBox";
        this.myGeographicTextBox.Size = new System.Drawing.Size(172, 23);
        this.myGeographicTextBox.TabIndex = 22;
        this.myGeographicTextBox.TextChanged += new System.EventHandler(this.GeographicTextBox_TextChanged);
        this.myGeographicTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GeographicTextBox_KeyPress);
        //
        // myUTMLabel
        //
        this.myUTMLabel.Dock = System.Windows.Forms.DockStyle.Top;
        this.myUTMLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.myUTMLabel.Location = new System.Drawing.Point(86, 82);
        this.myUTMLabel.Name = "myUTMLabel";
        this.myUTMLabel.Size = new System.Drawing.Size(175, 23);
        this.myUTMLabel.TabIndex = 23;
        this.myUTMLabel.Text = "<UTM>";
        this.myUTMLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        //
        // tableLayoutPanel1
        //
        this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.tableLayoutPanel1.ColumnCount = 4;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.Controls.Add(this.myGeographicTextBox, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.myFormatComboBox, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.myUTMLabel, 1, 3);
        this.tableLayoutPanel1.Controls.Add(this.myUTMtextBox, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this.myGeographicLabel, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
        this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 5;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.Size = new System.Drawing.Size(363, 111);
        this.tableLayoutPanel1.TabIndex = 24;
        //
        // CoordinatePromptForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.ClientSize = new System.Drawing.Size(387, 175);
        this.Controls.Add(this.tableLayoutPanel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Margin = new System.Windows.Forms.Padding(658, 90, 658, 90);
        this.Name = "CoordinatePromptForm";
        this.Text = "Enter Coordinates";
        this.Controls.SetChildIndex(this.myBottomPanel, 0);
        this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
        this.myBottomPanel.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);

        }
    }
}
