using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using OSGeo.OGR;
using OSGeo.GDAL;
using OSGeo.OSR;
using TalsaTor.Data;
using PrideLix.Utility;
using TalsaTor.CommonUI;
using System.Runtime.ExceptionServices;
using PrideLix.GDAL;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
	/// <summary>
	/// Handles the reading of GeoPDFs as Raster Images
	/// </summary>
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class ImportGeoPDF2 : ImportRaster
	{
		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="ImportGeoPDF2"/> class.
		/// </summary>
		public ImportGeoPDF2() : base("{40549D9A-3049-4F24-B34B-D2954B25E28C}", "Import GeoPDF as Raster", "Import a GeoPDF File as a raster image")
		{
			// Restricted to the Professional edition, unlike the PDF exporter.
			Requires(Edition.Professional);
			Icon = Resources.file_extension_pdf;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the file extension filter for this <see cref="ImportGeoPDF2"/>
		/// </summary>
		public override List<string> Extensions
		{
			// Shares the "PDF" key with ExportGeoPDF. It is fetched from FormatInfo on every read,
			// not cached.
			get { return FormatInfo.Instance.GetExtensions("PDF"); }
			protected set { }
		}

		/// <summary>
		/// Gets the file filter for importing GeoPDF data
		/// </summary>
		public override string Filter
		{
			// Uses the same "PDF" key as the extension list, so the filter and extensions stay
			// consistent.
			get { return FormatInfo.Instance.GetFilter("PDF"); }
			protected set { }
		}
        #endregion
    }
}
