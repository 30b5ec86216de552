/*
 * Turns a digital elevation model into a raster layer by running a user-chosen GDAL DEM processing
 * method and then reprojecting its output. ImportInternal opens an output window and writes the
 * source's info to it, then asks for the method. It fills that method's stored parameter template
 * with a scale picked from the source projection's linear unit, then produces and reprojects a
 * file in a temp folder. The window is shared with both progress callbacks, so they must only run
 * while an import is in progress; it is closed on every exit path.
 */
using PrideLix.GDAL;
using PrideLix.Utility;
using OSGeo.GDAL;
using OSGeo.OSR;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
	/// <summary>
	/// Handles the reading of Digital Elevation Models as Raster Images
	/// </summary>
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class ImportDEM : ImportPluginBase
	{
        private OutputWindow m_window;
		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="ImportDEM"/> class.
		/// </summary>
		public ImportDEM() : base("{5CE4BE33-767E-4889-8CF7-2AC03E6D736B}", "Import DEM as hillshade", "Import a Digital Elevation Model")
		{
			GDALConfiguration.OgrInitialize();
			Priority = 715;
			Requires(AllEditions);
			Extensions.Add(".dem");
			Filter = "Digital Elevation Model|*.dem";
			Icon = Resources.layer_shaded_relief;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Get information about the plugin
		/// </summary>
		public override string Info
		{
			get { return "GDAL Version: " + GDALConfiguration.Version; }
			protected set { }
		}
				
		PrideLix.GDAL.Utility Utility { get; set; } = new PrideLix.GDAL.Utility();
		DemConfig Config { get; set; } = new DemConfig();
		public override XmlElement Any
		{
			get { return Config.ToElement(); }
			// A null element resets the parameter templates to a fresh DemConfig.
			set { Config = (value == null) ? new DemConfig() : Serializable<DemConfig>.FromElement(value); }
		}
		#endregion

		#region Import Overrides
		protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
		{
            m_window = new OutputWindow();
            m_window.Show(controller.MainForm as IWin32Window);
			try
			{
				// get shit from user

                string info = GDALHelper.GdalInfo(connection);
                m_window.WriteLine(info);

                ProcessDEMDialog d = new ProcessDEMDialog();
                DialogResult result = d.ShowDialog(Controller.MainForm as IWin32Window);
                // A cancelled dialog yields an empty list rather than null.
                if (result != DialogResult.OK) return new List<ILayer>();
                string method = d.Method;
                string parameters = Config.Retrieve(method);
                string unitName = "meter";

                using (Dataset ds = GDALHelper.OpenDataSet(connection, true))
                {
                    if (ds == null) return new List<ILayer>();
                    SpatialReference sr = new SpatialReference(ds.GetProjection());
                    unitName = sr.GetLinearUnitsName();
                }

                parameters = Paths.Expand(parameters);
                // Expansion runs first, so any tokens Paths.Expand resolves are gone before
                // String.Format sees the braces. The {0} slot gets 111120 when the linear unit
                // name is meter in any letter case, and 370400 otherwise.
                parameters = String.Format(parameters, (unitName.ToLower() == "meter" ? 111120 : 370400));
                connection = Utility.DigitalElevationModel(connection, this.GetTempPath(), method, parameters, ProgressFuncConsole);
                connection = GDALHelper.Reproject(connection, GetTempPath(), ReportProgress);

                // Each step returns a new file path; if the final file is missing, no layer is
                // returned.
                if (!File.Exists(connection))
                    return new List<ILayer>();

                short alpha = 40;
                // Color relief output is fully opaque; other methods get alpha 40, so layers
                // beneath show through.
                if (method == "color-relief") alpha = 255;

                return new List<ILayer>()
                {
                    new RasterLayer() { Name = Path.GetFileNameWithoutExtension(connection), Config = new RasterLayerConfig() { FileName = connection }, Source = connection, Alpha = alpha },
                };
            }
            catch (Exception ex)
			{
				Trace.TraceError("ImportDEM.ImportInternal: Error importing \"{0}\":\r\n{1}", connection, ex);
				throw;
			}
            finally
            {
                m_window?.Close();
                m_window = null;
            }
		}

		private string GetTempPath()
		{
            // Created on demand; both processing steps write their files here.
            string tempPath = Path.Combine(Paths.Expand("{TalsaTorTemp}"), "Raster", "DEM");
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            return tempPath;
		}

        /// <summary>
        /// Returning true reports cancellation. An integer message becomes the percentage and
        /// anything else becomes -1. Messages starting with a dot are shown as empty text.
        /// </summary>
        public bool ProgressFuncConsole(string message)
        {
            if (Progress.IsCancelled) return true;
            // message is a number from 0 to 100
            int value;
            bool ok = int.TryParse(message, out value);
            if (!ok) value = -1;
            message = message.StartsWith(".") ? String.Empty : message;
            RaiseUpdateProgress(new ProgressEventArgs(value, message));
            m_window.WriteLine(message);
            return false;
        }

        private bool ReportProgress(double complete, string message, string data)
        {
            // complete arrives as a fraction, so 0.5 prints as 50%.
            m_window.WriteLine("Processing ... {0:00}% Completed.\r\n", complete * 100);
            if (!StringHelper.IsNullOrEmpty(message)) m_window.WriteLine(" Message: {0}\r\n", message);
            if (!StringHelper.IsNullOrEmpty(data)) m_window.WriteLine(" Data: {0}\r\n", data);
            return true;
        }
		#endregion
	}
}
