/*
 * Provides the generic export plugin, whose save-dialog filter and extension list come from the
 * shared FormatInfo catalogue. Both values are built on first read and then cached in fields. The
 * export itself goes to VectorIO with the active map and the given layers, and any failure is
 * logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;
using TalsaTor.Features;
using PrideLix.GDAL;

namespace TalsaTor.Vector
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class ExportVector: ExportPluginBase
    {
        private string   m_filter;
        private List<string> m_ext;

        public ExportVector(): base("1773D35F-D5E8-4CEB-B613-D146339928BE", "Export Vector", "Export Vector map data to a variety of formats")
        {
            GDALConfiguration.OgrInitialize();

            Priority = 700;
            Requires(Edition.All);  
            
            Icon     = Properties.Resources.layer_vector;

            LayerID  = new Guid(Features.Properties.Resources.PluginID);
            Visible  = false;
        }

        public override string Info
        {
            get { return "GDAL Version: " + GDALConfiguration.Version; }
            protected set { }
        }

        public override string Filter
        {
            get
            {
                // The check is IsNullOrEmpty, so an empty filter string is not cached and the
                // catalogue is queried again on the next read. Passing (false, true) keeps only
                // the file formats marked writable.
                if (string.IsNullOrEmpty(m_filter))
                    m_filter = FormatInfo.Instance.GetFileFilters(false, true);
                return m_filter;
            }

            protected set { }
        }

        public override List<string> Extensions
        {
            get
            {
                if (m_ext == null)
                {
                    // GetExtensions(false) returns the extensions of every file format that has a
                    // filter, not only the writable ones. The "*" is stripped, so "*.shp" becomes
                    // ".shp".
                    m_ext = FormatInfo.Instance.GetExtensions(false);
                    // List.Remove deletes only the first matching entry, so an extension listed by
                    // two formats would leave one copy behind.
                    m_ext.Remove(".kml");
                    m_ext.Remove(".gpx");
                }

                return m_ext;
            }

            protected set { base.Extensions = value; }
        }

        protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
        {
            try
            {
                var vio = new VectorIO();
                return vio.ExportVector(connection, "Export Vector Data", controller.Maps.Active, layers, null);
            }
            catch (Exception ex)
            {
                Trace.TraceError("ExportVector.ExportInternal: Error exporting data:\r\n{0}", ex);
                throw;
            }
        }
    }
}
