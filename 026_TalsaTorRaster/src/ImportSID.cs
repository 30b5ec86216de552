using PrideLix.GDAL;
using PrideLix.Utility;
using OSGeo.GDAL;
using System.Collections.Generic;
using System.Diagnostics;
using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
	/// <summary>
	/// Handles the reading of MrSID files as Raster Images
	/// </summary>
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class ImportSID : ImportRaster
	{
		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="ImportSID"/> class.
		/// </summary>
		public ImportSID() : base("{35C3B71B-904E-49E5-AE8E-9AC1EE9CA8DD}", "Import SID/MrSID Raster", "Import multiresolution seamless image database (MrSID) raster image")
		{
			// Shares priority 715 with ImportDEM and ImportECW.
			Priority = 715;
			Requires(AllEditions);
			Icon = Resources.layer_compressed;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the file extension filter for this <see cref="ImportSID"/>
		/// </summary>
		public override List<string> Extensions
		{
			// Fetched from FormatInfo on each access under the "MrSID" key.
			get { return FormatInfo.Instance.GetExtensions("MrSID"); }
			protected set { }
		}

		/// <summary>
		/// Gets the file filter for importing MrSID data
		/// </summary>
		public override string Filter
		{
			// Uses the same key as Extensions.
			get { return FormatInfo.Instance.GetFilter("MrSID"); }
			protected set { }
		}
        #endregion
    }
}
