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
using PrideLix.Utility;
using System.Runtime.ExceptionServices;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
	/// <summary>
	/// Handles the reading of OziExplorer maps as Raster Images
	/// </summary>
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class ImportOziMap : ImportRaster
	{
		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="ImportOziMap"/> class.
		/// </summary>
		public ImportOziMap() : base("{EBFC6392-48D8-4D30-AF15-EE6053CD6EE3}", "Import Ozi Map", 
									 "Import an OziExplorer Map File as a raster image")
		{
			// Priority 710, just below the 715 used by the DEM, SID and ECW importers.
			Priority = 710;
			Requires(Edition.Express | Edition.Professional);
			Icon = Resources.ozi_explorer;
			// The only importer here that lets several files be picked in one dialog.
			SelectMultiple = true;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the file extension filter for this <see cref="ImportOziMap"/>
		/// </summary>
		public override List<string> Extensions
		{
			// Extensions and Filter both use the "OZI" key.
			get { return FormatInfo.Instance.GetExtensions("OZI"); }
			protected set { }
		}

		/// <summary>
		/// Gets the file filter for importing OziExplorer Map data
		/// </summary>
		public override string Filter
		{
			get { return FormatInfo.Instance.GetFilter("OZI"); }
			protected set { }
		}
        #endregion
    }
}
