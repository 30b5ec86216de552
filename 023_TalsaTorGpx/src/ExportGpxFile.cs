/*
 * Export plugin that writes features layers to GPX files. ExportInternal flattens the selected
 * layers and keeps only features layers that hold at least one item. A single layer is written to
 * the chosen path. With several layers, each goes to its own file in a folder named after that
 * path. ExportLayer turns a layer into a GPX document with ToGpx and streams it out, reporting
 * failure as false rather than throwing.
 */
using PrideLix.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TalsaTor.CommonUI;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Features;
using TalsaTor.Interfaces;
using TalsaTor.Common;
using TalsaTor.Gpx.Properties;
using SharpGPX.GPX1_1;
using SharpGPX;

namespace TalsaTor.Gpx
{
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class ExportGpxFile : ExportPluginBase
	{
		public ExportGpxFile()
			: base(Resources.ExportGpxID, Resources.ExportGpxName, Resources.ExportGpxDescription)
		{
			Priority = 700;
			Filter = Resources.GpxFileFilter;
			Extensions.Add(".gpx");
			LayerID = PluginIDs.FEATURES_LAYER_ID;
			Icon = Resources.FileGPX;
		}

		protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
		{
			try {
				if (layers == null || layers.Count == 0)
					throw new ExportException("No layers selected for export");

				var layerList = layers.Flatten().OfType<FeaturesLayer>().Where(x => x.Count > 0).ToList();

				if (layerList.Count == 0)
					throw new ExportException("No features layers selected");

				if (layerList.Count > 1) {
					// The folder is the chosen path without its extension, for example a path of
					// maps\trip.gpx gives the folder maps\trip, and a layer named Roads is then
					// written to maps\trip\Roads.gpx.
					var root = Path.Combine(Path.GetDirectoryName(connection), Path.GetFileNameWithoutExtension(connection));

					if (!Directory.Exists(root))
						Directory.CreateDirectory(root);

					foreach (var feature in layerList) {
						var file = Path.Combine(root, feature.Name);
						// ChangeExtension replaces whatever follows the last dot in the layer
						// name, so a layer named a.b becomes a.gpx.
						file = Path.ChangeExtension(file, "gpx");
						// The first layer that fails stops the loop, and files already written for
						// earlier layers stay on disk.
						if (!ExportLayer(file, feature)) {
							return false;
						}
					}
					return true;
				} else {
					var layer = layerList.FirstOrDefault();
					if (layer == null) {
						Trace.TraceError("ExportGpxFile.Export: could not get Features Layer");
						return false;
					}
					if (layer.Count == 0) {
						Trace.TraceWarning("ExportGpxFile.Export: no items in layer {0}", layer);
						return true;
					}
					return ExportLayer(connection, layer);
				}
			} catch (Exception exc) {
				// The error is traced and then rethrown, so the caller still sees the
				// ExportException thrown above.
				Trace.TraceError("ExportGpxFile.ExportInternal: Error \r\n{0}", exc);
				throw;
			}

		}

		private static bool ExportLayer(string connection, FeaturesLayer layer)
		{
			// Every exception from converting or writing is caught here and only traced, so
			// ExportInternal sees just a false result.
			try {
				using (var sw = new StreamWriter(connection))
					layer.ToGpx().ToStream(sw.BaseStream);
				return true;
			} catch (Exception exc) {
				Trace.TraceError("ExportGpxFile.ExportLayer: Error:\r\n{0}", exc);
				return false;
			}
		}
	}
}
