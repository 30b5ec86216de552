using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using TalsaTor.Interfaces;
using System.Drawing;
using OSGeo.GDAL;
using TalsaTor.Common;
using PrideLix.GDAL;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
	/// <summary>
	/// Handles the writing of maps as GeoTIFF images
	/// </summary>
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	internal class ExportGeoTIFF : ExportRaster
    {
		#region Constructors
		/// <summary>
		/// Instantiates a new instance of the <see cref="ExportGeoTIFF"/> class.
		/// </summary>
		public ExportGeoTIFF() : base("{C2A0D43E-DD37-4012-8831-41B48F85C3DC}", "Export GeoTIFF", "Export a Geographic TIFF image")
		{
			// Available in every edition.
			Requires(AllEditions);
			Icon = Resources.file_extension_tif;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the file extension filter for this <see cref="ExportGeoTIFF"/>
		/// </summary>
		public override List<string> Extensions
		{
			// Only the format lists are overridden. The export itself is the inherited
			// ExportRaster behaviour, and this list is fetched from FormatInfo on every read.
			get { return FormatInfo.Instance.GetExtensions("GTiff"); }
			protected set { }
		}

		/// <summary>
		/// Gets the file filter for exporting geographic tiff data
		/// </summary>
		public override string Filter
		{
			// Uses the same "GTiff" key as ImportGeoTIFF2, so import and export offer matching
			// filters.
			get { return FormatInfo.Instance.GetFilter("GTiff"); }
            protected set { }
		}
		#endregion
	}
}
