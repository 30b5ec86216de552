/*
 * Imports one or more .kml or .kmz files as map layers. The Google Earth styles are registered
 * with the controller the first time a controller is attached. For each file, ImportInternal
 * normalises the KML namespace, builds a KmlImporter and checks whether the document's top feature
 * is a ground overlay. A ground overlay file is also passed to the raster tiles import plugin. The
 * feature layer comes from the importer in every case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using PrideLix.Utility;
using TalsaTor.CommonUI;
using TalsaTor.Common;
using SharpKml.Engine;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Kml.Properties;

namespace TalsaTor.Kml
{
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	class ImportKmlFile : ImportPluginBase
	{
		public ImportKmlFile() : base("{E3117F2E-AF83-47b0-8FD4-E34AFC2AAB24}", "Import KML", "Import a KML File")
		{
			Priority = 700;
			Requires(Edition.Pro);
			SelectMultiple = true;

			Filter = "KML Files (*.kml;*.kmz)|*.kml;*.kmz";
			Icon = Resources.FileKML;
			Extensions = new List<string>() { ".kml", ".kmz" };
			SelectMultiple = true;
		}

		/// <summary>
		/// The styles are added only on the first call, while Controller is still unset. They are
		/// executed before base.SetController, so they are already in the style manager before any
		/// import runs.
		/// </summary>
		public override bool SetController (IController controller)
		{
			if (Controller != null) return true;
			controller.Execute (new AddStyle (Resources.GoogleEarthStyles, null, null, false));
			return base.SetController (controller);
		}

		protected override List<ILayer> ImportInternal (IController controller, string connection, bool ui = true)
		{
			try
			{
				// FixDocument may return a rewritten copy in the temp folder, and only the
				// importer reads that copy. The ground overlay import and the layer Source still
				// use the original connection path.
				var kmlFile = new KmlImporter (KmlHelper.FixDocument (connection)){StyleLibrary = controller.StyleManager};

				var layers = new List<ILayer> ();
				if (IsGroundOverlay (kmlFile.KmlFile))
					layers.AddRange (ImportGroundOverlay (connection));
				layers.Add (ImportLayer (kmlFile, connection));
				return layers;
			}
			catch (Exception ex)
			{
				Trace.TraceError ("ImportKmlFile.ImportInternal: Error importing KML file: \r\n{0}", ex);
				// The original exception is only traced. Callers receive a generic ImportException
				// without it.
				throw new ImportException ("Error importing KML file");
			}
		}

		private List<ILayer> ImportGroundOverlay (string path)
		{
			var plugin = Controller.Plugins.GetPlugin<IImportPlugin> (PluginIDs.RASTER_TILES_IMPORT_ID);
			if (plugin == null) throw new ImportException ("Could not find Raster Tiles plugin to import " + path);
			return plugin.Import (Controller, path, false);
		}

		private bool IsGroundOverlay (KmlFile kmlFile)
		{
			return GetGroundOverlay (kmlFile) != null;
		}

		/// <summary>
		/// Only a root whose own Feature is a GroundOverlay qualifies. A Document or Folder that
		/// contains one returns null, as do a missing file, a missing root or a non-Kml root.
		/// </summary>
		private SharpKml.Dom.GroundOverlay GetGroundOverlay (KmlFile kmlFile)
		{
			if (kmlFile == null || kmlFile.Root == null) return null;
			var root = kmlFile.Root as SharpKml.Dom.Kml;
			if (root == null) return null;
			if (root.Feature == null) return null;
			return root.Feature as SharpKml.Dom.GroundOverlay;
		}

		private ILayer ImportLayer (KmlImporter converter, string source)
		{
			// Maximum is set to the number of flattened elements under the root, which gives the
			// progress range for the conversion.
			Maximum = converter.Count();

			var layer = converter.ToLayer ();
			if (layer != null)
			{
				layer.Source = source;
				// An unnamed layer takes the file name without its extension, so
				// "C:\maps\route.kml" becomes "route".
				if (layer.Name.IsNullOrEmpty ()) layer.Name = Path.GetFileNameWithoutExtension (source) ?? "";
			}
			return layer;
		}
	}
}
