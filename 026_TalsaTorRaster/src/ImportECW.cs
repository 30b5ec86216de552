using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Drawing;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using OSGeo.OGR;
using OSGeo.GDAL;
using OSGeo.OSR;
using System.Drawing.Drawing2D;
using TalsaTor.Common;
using System.Diagnostics.CodeAnalysis;
using PrideLix.GDAL;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.CommonUI;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
	/// <summary>
	/// Handles the reading of ECW files as Raster Images
	/// </summary>
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class ImportECW : ImportRaster
	{
		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="ImportECW"/> class.
		/// </summary>
		public ImportECW() : base("{CD57C992-EA31-4E86-980A-2918D9F7B36B}", "Import ECW Raster", "Import Enhanced Compressed Wavelet (ECW) raster image")
		{
			// Shares priority 715 with ImportSID and ImportDEM.
			Priority = 715;
			Requires(AllEditions);
			Icon = Resources.layer_compressed;
		}
        #endregion

        #region Properties

        /// <summary>
        /// Gets the file filter for importing ECW data
        /// </summary>
        public override string Filter
		{
			// Fetched from FormatInfo on every read, not cached.
			get { return FormatInfo.Instance.GetFilter("ECW"); }
            protected set {}
		}

		/// <summary>
		/// Gets the file extension filter for this <see cref="ImportECW"/>
		/// </summary>
		public override List<string> Extensions
		{
			// Uses the same "ECW" key as Filter, so the two stay in step.
			get { return FormatInfo.Instance.GetExtensions("ECW"); }
			protected set { }
		}
		#endregion
	}
}
