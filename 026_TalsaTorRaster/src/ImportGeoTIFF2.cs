using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using OSGeo.OGR;
using OSGeo.GDAL;
using OSGeo.OSR;
using PrideLix.Utility;
using TalsaTor.Data;
using System.Runtime.ExceptionServices;
using PrideLix.GDAL;
using TalsaTor.CommonUI;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
	/// <summary>
	/// This is a simple plugin to read and display GeoTIFFs.
	/// </summary>
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class ImportGeoTIFF2 : ImportRaster
	{
		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="ImportGeoTIFF2"/> class.
		/// </summary>
		public ImportGeoTIFF2() : base("{36E16411-B332-47ED-BF6A-7569D08B1821}", "Import GeoTIFF as Raster", "Import a Geographic TIFF as a raster image")
		{
			// Requires the Express edition.
			Requires(Edition.Express);
			Icon = Resources.file_extension_tif;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the file extension filter for this <see cref="ImportGeoTIFF2"/>
		/// </summary>
		public override List<string> Extensions
		{
			// Uses the same "GTiff" key as ExportGeoTIFF. It is read from FormatInfo on each
			// access.
			get { return FormatInfo.Instance.GetExtensions("GTiff"); }
			protected set { }
		}

		/// <summary>
		/// Gets the file filter for importing geographic tiff data
		/// </summary>
		public override string Filter
		{
			// Filter and extensions must use the same key to stay consistent.
			get { return FormatInfo.Instance.GetFilter("GTiff"); }
			protected set { }
		}
		#endregion
	}
}
