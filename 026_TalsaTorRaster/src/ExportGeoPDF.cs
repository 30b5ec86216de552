using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Drawing;
using System.IO;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using TalsaTor.Common;
using OSGeo.GDAL;
using PrideLix.GDAL;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
	/// <summary>
	/// Exports by first writing a GeoTIFF through the base class, then copying it into the PDF
	/// driver.
	/// </summary>
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	internal class ExportGeoPDF : ExportRaster
	{
		#region Constructors
		/// <summary>
		/// Instantiates a new instance of the <see cref="ExportGeoPDF"/> class.
		/// </summary>
		public ExportGeoPDF() : base("{6667DBEA-4465-45DF-8FFC-4B19AF4A2B25}", "Export GeoPDF" , "Export a map as a GeoPDF File")
		{
			Requires(Edition.Advanced | Edition.Professional);
			Icon = Resources.file_extension_pdf;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the file extension filter for this <see cref="ExportGeoPDF"/>
		/// </summary>
		public override List<string> Extensions
		{
			get { return FormatInfo.Instance.GetExtensions("PDF"); }
			protected set { }
		}

		/// <summary>
		/// Gets the file filter for exporting GeoPDF data
		/// </summary>
		public override string Filter
		{
			get { return FormatInfo.Instance.GetFilter("PDF"); }
			protected set { }
		}
		#endregion

		#region ExportRaster Members

		/// <summary>
		/// Marks the method so corrupted-state exceptions raised in native GDAL calls are not
		/// filtered out before reaching handlers.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override bool ExportFile(IController controller, string connection, string driver, Extents extents, Rectangle rect)
		{
			// need to write intermediate tif
			string path = GetTempPath(driver);
			// The intermediate name is the output file name plus ".tif", e.g. "map.pdf" becomes
			// "map.pdf.tif" in the driver's temp folder.
			string temp = Path.Combine(path, Path.GetFileName(connection) + ".tif"); // this is the intermediate tif file
			// Always written as GTiff, whatever driver was requested for the final file.
			if (!base.ExportFile(controller, temp, "GTiff", extents, rect)) 
				return false;

			// A reported success with no file on disk is treated as an error.
			if (!File.Exists(temp))
				throw new FileNotFoundException("Intermediate file not found");

			// then we need to write the GeoTIFF to GeoPDF
			using (Dataset ds = GDALHelper.OpenDataSet(temp, true))
			{
				// Selects the OGC best-practice georeferencing encoding in the GDAL PDF driver.
				string[] options = new string[] { "GEO_ENCODING=OGC_BP" };
                // GDAL reports a fraction from 0 to 1, so it is scaled to percent. The result is
                // negated because GDAL keeps going on a true return, while a true from
                // ReportProgress means stop.
                using (Dataset geodata = ds.Copy(connection, driver, options, (double p, string m, string d) => !ReportProgress(p * 100, m)))
                {
                    // A null copy means the driver could not create the output.
                    if (geodata == null)
                        throw new ExportException(String.Format("Can't write to \"{0}\"", connection));
                    // just double check everything copied alright.
                    double[] transform = new double[6];
                    geodata.GetGeoTransform(transform);
                    string a = geodata.GetProjection();
                    string b = geodata.GetProjectionRef();
                }
            }

            return true;
		}
        #endregion
	}
}
