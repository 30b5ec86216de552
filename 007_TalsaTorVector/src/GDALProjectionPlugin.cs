/*
 * Makes GDAL available as a projection provider. Creating the plugin initialises GDAL and
 * registers a GDALProjectionFactory with ProjectionFactory, so registration happens as a side
 * effect of construction.
 */
using System;
using System.Diagnostics;
using PrideLix.GDAL;
using TalsaTor.Geographic.Projections;
using TalsaTor.GDAL;
using TalsaTor.PluginLib;

namespace TalsaTor.Vector
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class GDALProjectionPlugin: PluginBase
    {
        public GDALProjectionPlugin() : base("{9D255CBD-0636-46F7-8272-C2AE71CCEF03}", "GDAL Projection", "Registers the GDAL projection library")
        {
            // Initialisation comes before registration, so the factory is never registered while
            // GDAL is uninitialised.
            GDALConfiguration.GdalInitialize();
            ProjectionFactory.Register(new GDALProjectionFactory());

            Priority     = 1;
            Icon         = Properties.Resources.transform_perspective;

            ShouldUnload = true;
        }

        public override string Info
        {
            get { return "GDAL Version: " + GDALConfiguration.Version; }
            protected set { }
        }
    }
}
