/*
 * Registers the map-report printing plugin and holds the one static ReportsConfig that the rest of
 * the reports code reads. Attaching a controller clears leftover temporary report files and gives
 * the controller to the PrintQueue singleton. Execute opens the report form for a map's open
 * window. The static helpers turn a paper size into ground extents at the view's scale and fill a
 * ReportType with map details, declination and UTM zone.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using PrideLix.Utility;
using TalsaTor.PluginLib;
using TalsaTor.Common;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using ProjectionHelper = TalsaTor.Geographic.Projections.ProjectionHelper;
using TalsaTor.Reports.Properties;
using Convert = TalsaTor.Geographic.Convert;
using System.Xml;

namespace TalsaTor.Reports
{
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class PrintPlugin : PluginBase, IPlugin, IPrintPlugin
	{
		public PrintPlugin()
			: base("{AAA8FFEA-661E-4935-8207-95EF98A85175}", "Print Map Report", "Print the current map in a map report")
		{
            Priority = 603;
            Requires(Edition.Professional | Edition.Enterprise);
            Icon = Resources.table_sheet;
            HasConfiguration = true;
            ShouldSave = true;
		}
		public override bool SetController(IController controller)
		{
            // Clears files left in the expanded temp folder whenever a controller is attached,
            // then gives PrintQueue the controller so DoPrint can look up maps and windows.
            FileSystem.DeleteTemporaryFiles(Paths.Expand(Configuration.TempPath), false);
            PrintQueue.Instance.Initialize(controller);
			return base.SetController(controller);
		}

		public override bool Configure(IWin32Window parent)
		{
			var form = new ConfigureReportsForm(Configuration);
			return Controller.UIManager.ShowDialog(form) == DialogResult.OK;
		}
        public void Execute(IMap map)
        {
            // The temp folder is created before the null checks, so it exists even when Execute
            // returns early; LoadReport derives MapPath from this folder.
            if (!Directory.Exists(Paths.Expand(Configuration.TempPath)))
                Directory.CreateDirectory(Paths.Expand(Configuration.TempPath));

            if (map == null)
            {
                Trace.TraceWarning("PrintPlugin.Execute: Map is null");
                return;
            }
            // Nothing is shown when the map has no open window, because the report form is built
            // from that window.
            IMapForm form = Controller.UIManager.FindWindow(map);
            if (form == null)
            {
                Trace.TraceWarning("PrintPlugin.Execute: Could not find active view for given map {0}", map.Name);
                return;
            }

            // Any exception while building or showing the modal form is reported through the UI
            // manager instead of reaching the caller.
            try
            {
                PrintReportForm reportForm = new PrintReportForm(this, map, form);
                reportForm.ShowDialog(Controller.MainForm);
            }
            catch (Exception e)
            {
                Controller.UIManager.DisplayError(e, "Error showing Reports form");
            }
        }

		/// <summary>
		/// Shared by every PrintPlugin instance and by the static helpers below; assigning Any
		/// replaces the whole object.
		/// </summary>
		public static ReportsConfig Configuration { get; set; } = new ReportsConfig();
		
		public override XmlElement Any
		{
			get { return Configuration.ToElement(); }
			// Loading replaces the configuration wholesale, and a stored or missing Resolution of
			// 0 falls back to DEFAULT_RESOLUTION.
			set { Configuration = Serializable<ReportsConfig>.FromElement(value);
            if (Configuration.Resolution == 0)
                Configuration.Resolution = DEFAULT_RESOLUTION;
            }
		}
        /// <summary>
        /// Converts the extent to UTM, sets its width and height to the ground distance the paper
        /// covers at the view's scale, and returns it in the view's projection. With 0.0254 m per
        /// inch, a 10 by 8 size at a MapScale of 25000 gives 6,350 by 5,080 m.
        /// </summary>
        internal static Extents GetExtents(IMapView view, SizeF size, Extents geoExtents)
        {
            //we need to convert the rectangle to UTM so that the correct width / height can be set.
            Extents utmExtent = Convert.ToUTM(geoExtents);
            //convert the size to meters.
            SizeF mapSize = new SizeF(
                       (float)(size.Width * Distance.METERS_PER_INCH),
                       (float)(size.Height * Distance.METERS_PER_INCH));
            //set the width/height

            utmExtent.Width = mapSize.Width * (double)view.MapScale;
            utmExtent.Height = mapSize.Height * (double)view.MapScale;
            geoExtents = Convert.ToGeographic(utmExtent);
            return ProjectionHelper.Project(view.Projection, geoExtents);
        }
        internal static float DEFAULT_RESOLUTION = 100;

        /// <summary>
        /// The name defaults to the template's report name. The template is looked up by file name
        /// in the configured reports folder, whichever folder selectedReport came from.
        /// </summary>
        internal static ReportType LoadReport(string selectedReport, IMap map, Extents bounds, double scale, string name = "", string description = "")
        {
            // Declination and the UTM zone are both taken at the centre of bounds, with Y passed
            // as latitude and X as longitude.
            double declinationf = MagneticVariation.GetDeclination(bounds.Center.Y, bounds.Center.X, 0);
            if (string.IsNullOrEmpty(name))
                name = Utility.GetReportName(selectedReport);
            // LastReport records the template's name even when a custom name was supplied.
            Configuration.LastReport = Utility.GetReportName(selectedReport);
            ReportType report = new ReportType
            {
                MapName = map.Name,
                MapID = map.ID,
                ReportName = name,
                MapPath = Utility.ReportImagePath(Configuration.TempPath),
                ScaleValue = (int)scale,
                DeclinationValue = (float)declinationf,
                UTMZone = UTMZone.FromLatLon(bounds.Center.Y, bounds.Center.X).ToString(),
                Resolution = Configuration.Resolution,
                ContourInterval = string.Format("20m"),
                Projection = map.Projection.Name,
                Datum = map.Projection.Datum,
                Template = Path.Combine(Configuration.ReportsPath, Path.GetFileName(selectedReport)),
                Bounds = bounds,
                Source = map.Source,
                Description = description,
            };
            return MetaDataHelper.CreateMetaData(report);
        }
    }

	
}
