/*
 * Registers a plugin that exports feature layers as an ESRI ShapeFile by passing them to VectorIO
 * with the GDAL driver name "ESRI ShapeFile". The save dialog gets one fixed filter and extension
 * rather than the format catalogue used by the generic exporter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using PrideLix.GDAL;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;
using TalsaTor.Features;

namespace TalsaTor.Vector
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ExportShapeFile: ExportPluginBase
    {
        public ExportShapeFile() : base("{BCC9EE95-5737-428C-901A-1B497EDFD516}", "Export ShapeFile", "Export an ESRI ShapeFile")
        {
            // OGR is initialised in the constructor, so it is ready before any export reaches the
            // GDAL drivers.
            GDALConfiguration.OgrInitialize();

            Priority = 710;
            Requires(Edition.All);
            Icon = Properties.Resources.ESRI;
            LayerID = PluginIDs.FEATURES_LAYER_ID;
        }

        public override string Info
        {
            get { return "GDAL Version: " + GDALConfiguration.Version; }
            protected set { }
        }

        public override string Filter
        {
            get { return "ESRI ShapeFile|*.shp";}
            protected set { }
        }

        public override List<string> Extensions
        {
            // A new list is built on each read, so a caller that changes it does not affect later
            // reads.
            get { return new List<string> {".shp"}; }
            protected set { }
        }

        protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
        {
            var vio = new VectorIO();
            return vio.ExportVector(connection, "ESRI ShapeFile", controller.Maps.Active, layers, this);
        }
    }
}
