/*
 * Import plugin for Ozi track (.plt), waypoint (.wpt) and route (.rte) files. It needs the
 * Professional edition and allows selecting several files. ImportInternal picks a reader by
 * extension and wraps the result in a single features layer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TalsaTor.CommonUI;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features;
using TalsaTor.Gpx.Ozi;
using TalsaTor.Interfaces;

namespace TalsaTor.Gpx
{
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class ImportOziFile : ImportPluginBase
	{
		public ImportOziFile()
			: base(Properties.Resources.ImportOziID, Properties.Resources.ImportOziName, Properties.Resources.ImportOziDescription)
		{
			Priority = 705;
			Requires(Edition.Professional);
			Extensions.AddRange(new[] { ".plt", ".rte", ".wpt" });
			Filter = Properties.Resources.OziFileFilter;
			Icon = Properties.Resources.ozi_explorer;
			SelectMultiple = true;
		}

		protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
		{
			FeaturesData features = null;
			// The extension is compared in lower case. Any other extension leaves features null,
			// and that null is passed to the FeaturesLayer constructor.
			switch (System.IO.Path.GetExtension(connection)?.ToLowerInvariant()) {
				case ".plt":
					features = TrackFile.ReadFile(connection);
					break;
				case ".wpt":
					features = WaypointFile.ReadFile(connection);
					break;
				case ".rte":
					features = RouteFile.ReadFile(connection);
					break;
			}
			return new List<ILayer>().AddItem(new FeaturesLayer(features));
		}
	}
}
