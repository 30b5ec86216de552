/*
 * Registers an ESRI geodatabase importer that reuses ImportVector entirely, including its
 * catalogue-based read filter and its VectorIO import. Only the identity, priority, edition
 * requirement and icon differ.
 */
using System.Diagnostics;
using OSGeo.OGR;
using TalsaTor.Data;
using TalsaTor.Features;
using TalsaTor.Interfaces;

namespace TalsaTor.Vector
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ImportEsriGeodatabase: ImportVector
    {
        public ImportEsriGeodatabase() : base("{2B9AE64B-FFC5-449A-945B-98512FEC3CC3}", "Import Esri Geodatabase", "Import an ESRI Geodatabase")
        {
            Priority = 715;
            Requires(Edition.All);
            Icon = Properties.Resources.ESRI;
        }

        public override string Info
        {
            get { return "GDAL Version: " + PrideLix.GDAL.GDALConfiguration.Version; }
            protected set { }
        }
    }
}
