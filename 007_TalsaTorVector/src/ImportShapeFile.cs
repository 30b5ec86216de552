/*
 * Registers a ShapeFile-only importer built on ImportVector. Importing is inherited, while Filter
 * and Extensions are fixed to "*.shp", so the open dialog offers just that type instead of the
 * catalogue list.
 */
using System.Collections.Generic;
using System.Diagnostics;
using OSGeo.OGR;
using PrideLix.GDAL;
using TalsaTor.Data;
using TalsaTor.Features;
using TalsaTor.Interfaces;

namespace TalsaTor.Vector
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ImportShapeFile: ImportVector
    {
        public ImportShapeFile() : base("{5E221A0D-ECFB-42E9-94ED-15CBA8BFF279}", "Import ShapeFile", "Import an ESRI ShapeFile")
        {
            GDALConfiguration.OgrInitialize();

            Priority = 710;
            Requires(Edition.All);
            Icon = Properties.Resources.ESRI;
        }

        public override string Info
        {
            get { return "GDAL Version: " + GDALConfiguration.Version; }
            protected set { }
        }

        public override string Filter
        {
            get { return "ESRI ShapeFile|*.shp"; }

            protected set { }
        }

        public override List<string> Extensions
        {
            // A new list is built on each read rather than the cached field the base class uses.
            get { return new List<string> {".shp"}; }

            protected set { }
        }
    }
}
