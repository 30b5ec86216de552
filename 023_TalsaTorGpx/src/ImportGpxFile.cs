/*
 * Imports a GPX file as one map layer. ImportInternal first rejects files that GpxClass.CheckFile
 * does not accept. ImportLayer then parses the file and converts it to features through
 * GpxConverter, using the controller's style manager. It wraps those features in a FeaturesLayer
 * whose name, description, creation time and authors come from the GPX metadata. Any failure while
 * parsing or converting is traced and rethrown as an IOException that keeps the original exception
 * as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using PrideLix.Utility;
using SharpGPX;
using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features;
using TalsaTor.Interfaces;

namespace TalsaTor.Gpx
{
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	internal class ImportGpxFile : ImportPluginBase, IImportPlugin
	{
		public ImportGpxFile() : base(
			Properties.Resources.ImportGpxID,
			Properties.Resources.ImportGpxName,
			Properties.Resources.ImportGpxDescription)
		{
			Priority = 700;
			Filter = Properties.Resources.GpxFileFilter;
			Icon = Properties.Resources.FileGPX;
			Extensions = new List<string> { ".gpx", ".gml" };
			SelectMultiple = true;
		}

		protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
		{
			// The version check runs before any parsing, so an unsupported file raises
			// ImportException rather than the IOException thrown by ImportLayer.
			if (!GpxClass.CheckFile(connection))
				throw new Common.ImportException($"Can't read GPX File \"{connection}\": is not a 1.0 or 1.1 version");

			return new List<ILayer>().AddItem(ImportLayer(connection));
		}

		private FeaturesLayer ImportLayer(string file)
		{
			try
			{
				var gpx = GpxClass.FromFile(file);
				var features = new GpxConverter(this, Controller.StyleManager)
					.ConvertToFeatures(gpx);
				
				features.Source = file;

				return new FeaturesLayer(features)
				{
					Name = gpx.Metadata.name.IsNullOrEmpty() ? Path.GetFileNameWithoutExtension(file) : gpx.Metadata.name,
					Description = gpx.Metadata.desc,
					Source = file,
					Created = gpx.Metadata.timeSpecified ? gpx.Metadata.time : MetaDataHelper.NullDate,
					CreatedBy = gpx.Creator,
					ModifiedBy = gpx?.Metadata?.author?.name
				};
			}
			catch (Exception ex)
			{
				Trace.TraceError($"ImportGpxFile.ImportLayer: Error importing {file}:\r\n{ex}");
				throw new IOException("Error opening file", ex);
			}
		}
	}
}
