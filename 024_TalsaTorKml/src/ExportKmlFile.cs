/*
 * Adds a Pro-edition menu entry for saving the current map's features layer as a .kml file. It
 * does no KML writing of its own: ExportInternal finds the plugin registered under
 * PluginIDs.BABEL_EXPORT_ID and hands it the controller, target path and layers unchanged.
 */
using System;
using PrideLix.Utility;
using TalsaTor.CommonUI;
using TalsaTor.Common;
using System.Collections.Generic;
using System.Diagnostics;
using SharpKml.Engine;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Kml.Properties;

namespace TalsaTor.Kml
{
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	internal class ExportKmlFile : ExportPluginBase
	{
		public ExportKmlFile() : base("3BD6EDF2-40AA-473e-A178-C293BC40EBD8", "Export Kml", "Export the current map as KML")
		{
			Priority = 700;
			Requires(Edition.Pro);
			Filter = "KML Files|*.kml";
			Extensions.Add(".kml");
			LayerID = PluginIDs.FEATURES_LAYER_ID;
			Icon = Resources.FileKML;
		}

		/// <summary>
		/// Returns whatever the delegated export returns. A missing delegate raises
		/// ExportException, which is traced by the catch below and rethrown like any other failure.
		/// </summary>
		protected override bool ExportInternal (IController controller, string connection, IList<ILayer> layers)
		{
			try
			{
				var exportPlugin = controller.Plugins.GetPlugin<IExportPlugin>(PluginIDs.BABEL_EXPORT_ID);
				if (exportPlugin == null) throw new ExportException ("Could not find export plugin for KML");

				return exportPlugin.Export(controller, connection, layers);
			}
			catch (Exception ex)
			{
				Trace.TraceError ("ExportKmlFile.ExportInternal: Error \r\n{0}", ex);
				// A bare throw keeps the original exception and its stack trace for the caller
				// after the error is traced.
				throw;
			}
		}
	}
}
