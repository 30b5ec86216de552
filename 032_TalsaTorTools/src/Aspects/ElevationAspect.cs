/*
 * Plots elevation against cumulative great-circle distance for a route, or for every route of a
 * track, and offers a context menu to print the chart or save it as a PNG. Setting Feature enables
 * the control and calls UpdateChart. UpdateChart clears the one shared series and hands each route
 * to the per-route overload, which appends points and resets the axis limits. Printing raises
 * m_isPrint while the chart is rebuilt and painted onto the page, and clears it in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Printing;

using TalsaTor.Common;
using TalsaTor.Controls;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Tools.Aspects
{
    /// <summary>
    /// Displays Elevation profile of the route or track.
    /// </summary>
    public class ElevationAspect : FeatureAspectBase
    {
        #region Private declarations

        /// <summary>
        /// The one series behind every redraw: UpdateChart clears and refills it, and the per-route
        /// overload reads its last X value to continue the distance.
        /// </summary>
        private readonly Series m_series;
        /// <summary>
        /// True only while Handle_PrintPage runs, so that the rebuilt chart uses smaller markers.
        /// </summary>
        private bool m_isPrint = false;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataVisualization.Charting.Chart myElevationProfile;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevationAspect" /> class.
        /// </summary>
        public ElevationAspect()
        {
            // Must run first, because it creates myElevationProfile and the "myChartArea" chart
            // area that m_series refers to.
            InitializeComponent();
            Text = "Elevation Profile";
            HelpKey = nameof(ElevationAspect);

            m_series = new Series("Elevation Profile")
            {
                ChartArea = "myChartArea",
                ChartType = SeriesChartType.Line,
                Name = "Series1",
            };
            // Drops the designer-created series so that only m_series is drawn.
            myElevationProfile.Series.Clear();
            myElevationProfile.Series.Add(m_series);
        }

        #endregion
        #region Public properties

        /// <summary>
        /// Gets or sets the feature to display.
        /// </summary>
        /// <value>The feature.</value>
        public override IFeature Feature
        {
            get => base.Feature;
            set
            {
                base.Feature = value;
                // A null feature disables the control, and UpdateChart then leaves the chart
                // empty.
                Enabled = value != null;
                UpdateChart();
            }
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Updates the chart.
        /// </summary>
        private void UpdateChart()
        {
            m_series.Points.Clear();
            // Points are cleared before the null check, so clearing the feature blanks the chart.
            if (Feature == null) return;
            m_series.Name = Feature.Name;

            // A feature that is neither a route nor a track leaves the series empty.
            if (Feature is RouteFeature rf) UpdateChart(rf);
            else
            {
                if (Feature is TrackFeature tf)
                {
                    // Every route of the track is appended to the same series, and each one
                    // continues the distance of the previous one. The axis limits cover all
                    // plotted routes.
                    foreach (RouteFeature route in tf.Routes)
                        UpdateChart(route);
                }
            }
        }

        /// <summary>
        /// Updates the chart.
        /// </summary>
        /// <param name="feature">The route feature.</param>
        private void UpdateChart(RouteFeature feature)
        {
            if (feature == null) return;
            Coordinate end = null;
            // Starts from the last plotted X value, so a track's second route begins where the
            // first ended; on an empty series it starts at zero.
            var dist = m_series.Points.Count > 0 ? m_series.Points.Last().XValue : 0.0;
            // A route with fewer than two waypoints adds no points and leaves the axes as they
            // were.
            if (feature.Waypoints.Count < 2) return;

            foreach (var wp in feature.Waypoints)
            {
                // The first waypoint is plotted at the current distance without adding a segment.
                if (end == null)
                {
                    m_series.Points.AddXY(dist, wp.Coordinate.Z);
                    end = wp.Coordinate;
                    continue;
                }

                // Adds the great-circle length of each leg, e.g. legs of 150 and 270 give X values
                // 0, 150 and 420.
                dist += BasicGeometry.GCDistance(wp.Coordinate, end);
                end = wp.Coordinate;
                m_series.Points.AddXY(dist, wp.Coordinate.Z);
            }

            // The minimum covers all points in the series, including those from earlier routes of
            // the same track.
            var minEle = m_series.Points.Min(p => p.YValues[0]);

            // Rounds the lowest elevation down to a multiple of 100, e.g. 1234.5 gives 1200 and
            // -50 gives -100. The series is non-empty here, so Min cannot throw.
            myElevationProfile.ChartAreas[0].AxisY.Minimum = Math.Floor(minEle / 100) * 100;
            myElevationProfile.ChartAreas[0].AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
            myElevationProfile.ChartAreas[0].AxisX.Minimum = 0;
            // Rounds the total distance up to a multiple of 100, so 420 gives an axis running from
            // 0 to 500.
            myElevationProfile.ChartAreas[0].AxisX.Maximum = (Math.Ceiling(dist / 100) * 100);
            myElevationProfile.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            m_series.MarkerStyle = MarkerStyle.Circle;
            m_series.MarkerColor = Color.Red;
            if (m_isPrint) m_series.MarkerSize = 2;
            // Re-adding the series keeps m_series as the chart's only series, as in the
            // constructor.
            myElevationProfile.Series.Clear();
            myElevationProfile.Series.Add(m_series);
        }

        /// <summary>
        /// Handles the PrintToolStripMenuItem_Click Event of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" />instance containing the event data.</param>
        private void PrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using declarations dispose the document and the preview when the handler
            // returns, after the modal dialog has closed.
            using var doc = new PrintDocument();
            doc.PrintPage += Handle_PrintPage;
            using PrintPreviewForm preview = new PrintPreviewForm(doc, true);
            preview.ShowDialog(ParentForm);
        }

        /// <summary>
        /// Handles the PrintPage event of the PrintDocument.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PrintPageEventArgs" />instance containing the event data.</param>
        private void Handle_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Set before UpdateChart so the rebuilt series uses the print marker size; the
                // finally block clears it.
                m_isPrint = true;
                using (var f = new Font("Arial", 12f))
                {
                    e.Graphics.DrawString($"Elevation profile for \"{Feature.Name}\"", f, Brushes.Black, 10f, 10f);
                }

                // Rebuilds the series before painting so that the print pass uses the print
                // settings.
                UpdateChart();
                // The chart is scaled into the page's margin bounds, below the title drawn near
                // the top-left corner.
                myElevationProfile.Printing.PrintPaint(e.Graphics, e.MarginBounds);
            }
            catch (Exception ex)
            {
                // Errors are written to the trace and not rethrown, so a failed page does not stop
                // the print preview.
                Trace.TraceError("Error:\r\n{0}", ex);
            }
            finally
            {
                m_isPrint = false;
            }
        }

        /// <summary>
        /// Handles the SaveToolStripMenuItem_Click Event of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" />instance containing the event data.</param>
        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using var d = new SaveFileDialog { Title = "Save chart", Filter = "PNG file|*.png"};
                // If the dialog is cancelled, the method returns without creating a file.
                if (d.ShowDialog(ParentForm) != DialogResult.OK) return;
                // File.Create overwrites a file that already exists at the chosen path.
                using (Stream s = File.Create(d.FileName))
                {
                    myElevationProfile.SaveImage(s, ChartImageFormat.Png);
                }
            }
            catch (Exception ex)
            {
                // A failed save is only traced; the user sees no message.
                Trace.TraceError("Error\r\n{0}", ex);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed;
        /// otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the tooltip and context menu held in components; the base then disposes the
            // child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.myElevationProfile = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.myElevationProfile)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myElevationProfile
            // 
            chartArea2.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea2.AxisX.Title = "Route Distance (m)";
            chartArea2.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea2.AxisY.Title = "Elevation (m)";
            chartArea2.Name = "myChartArea";
            this.myElevationProfile.ChartAreas.Add(chartArea2);
            this.myElevationProfile.ContextMenuStrip = this.contextMenuStrip1;
            this.myElevationProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myElevationProfile.Location = new System.Drawing.Point(0, 0);
            this.myElevationProfile.Name = "myElevationProfile";
            series2.ChartArea = "myChartArea";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.MarkerColor = System.Drawing.Color.Red;
            series2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series2.Name = "Series1";
            this.myElevationProfile.Series.Add(series2);
            this.myElevationProfile.Size = new System.Drawing.Size(466, 368);
            this.myElevationProfile.SuppressExceptions = true;
            this.myElevationProfile.TabIndex = 0;
            this.myElevationProfile.Text = "Elevation Profile";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(100, 48);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Image = global::TalsaTor.Tools.Properties.Resources.Print_32x;
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.PrintToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::TalsaTor.Tools.Properties.Resources.Save_32x;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.SaveToolStripMenuItem_Click);
            // 
            // ElevationAspect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.myElevationProfile);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(117, 123);
            this.Name = "ElevationAspect";
            this.Size = new System.Drawing.Size(466, 368);
            ((System.ComponentModel.ISupportInitialize)(this.myElevationProfile)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
