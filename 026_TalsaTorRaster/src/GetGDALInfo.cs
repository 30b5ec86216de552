using PrideLix.GDAL;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;

namespace TalsaTor.Raster
{
	/// <summary>
	/// Opens a raster and shows information about it
	/// </summary>
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class GetGDALInfo : ImportPluginBase
	{
		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="GetGDALInfo"/> class.
		/// </summary>
		public GetGDALInfo() : base("{F7D0774F-D8D3-464D-BEE5-14E0E07A4BB9}", "Open Raster for info", "Open a Raster and show information")
		{
			// Runs before any property below queries FormatInfo or any file is opened through
			// GDAL.
			GDALConfiguration.OgrInitialize();
			Priority = 750;
			Requires(Edition.Express);
			Visible = false;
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
		
		/// <summary>
		/// Cached lazily on first read. The setter is a no-op, so the list built here is the one
		/// every caller sees for the life of the plugin.
		/// </summary>
		List<string> m_ext;
		/// <summary>
		/// Gets the list of file extensions filtered for this <see cref="GetGDALInfo"/>
		/// </summary>
		public override List<string> Extensions
		{
			get
			{
				if (m_ext == null) m_ext = FormatInfo.Instance.GetExtensions(false);
				return m_ext;
			}
			protected set { }
		}

		string m_filter;
		/// <summary>
		/// Gets the file filter for importing raster data
		/// </summary>
		public override string Filter
		{
			get
			{
				// Built once on first read and reused, in the same way as the extension list.
				if (m_filter == null) m_filter = FormatInfo.Instance.GetAllFileFilters(false);
				return m_filter;
			}
			protected set { }
		}
		#endregion
		
		#region Public methods
		/// <summary>
		/// The actual import method.
		/// </summary>
		/// <param name="controller">The <see cref="IController"/> that is being used to open the files</param>
		/// <param name="connection">The path and file name of the file to be opened</param>
		/// <param name="ui">Whether or not UI is possible while importing the file.</param>
		/// <returns></returns>
		protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
		{
			try
			{
				// open the dataset
				using (GDALImage gi = GDALImage.FromFile(connection, true))
				{
                    // Info is read while the dataset is still open, inside the using block.
                    Controller.UIManager.ShowDialog(new ShowTextForm("Info", gi.Info));
                }
				// Returns null rather than layers, because this plugin only displays information.
				return null;
			}
			catch (Exception ex)
			{
				// Logs the failing path, then rethrows with the original stack trace.
				Trace.TraceError("GetGDALInfo.ImportInternal: Error importing \"{0}\":\r\n{1}", connection, ex);
				throw;
			}
		}
		#endregion
	}
}
