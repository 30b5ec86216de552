/*
 * Provides the generic vector import plugin and the base for format-specific importers. The
 * open-dialog filter lists only readable file formats from FormatInfo, while the extension list
 * covers every file format that has a filter; both are built lazily and cached. Importing hands
 * the connection string to VectorIO, which returns the new layers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OSGeo.OGR;
using PrideLix.GDAL;
using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Features;
using TalsaTor.Interfaces;

namespace TalsaTor.Vector
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class ImportVector: ImportPluginBase
    {
        private string m_filter;
        private List<string> m_ext;

        public ImportVector(): base("F363643F-29F9-4a25-9159-D505B861781C", "Import Vector Data", "Import vector data from a variety of formats")
        {
            GDALConfiguration.OgrInitialize();

            Priority = 700;
            Requires(Edition.All);
            Icon = Properties.Resources.layer_vector;
            Visible = false;
        }

        /// <summary>
        /// Used by subclasses. It sets only identity and priority, leaving icon, edition
        /// requirements and visibility to the subclass constructor.
        /// </summary>
        public ImportVector(string id, string name, string description): base(id, name, description)
        {
            GDALConfiguration.OgrInitialize();
            Priority = 700;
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
                // Passing (true, false) keeps only file formats marked readable. An empty result
                // is not cached and is rebuilt on the next read.
                if (string.IsNullOrEmpty(m_filter))
                    m_filter = FormatInfo.Instance.GetFileFilters(true, false);
                return m_filter;
            }

            protected set { }
        }

        public override List<string> Extensions
        {
            get
            {
                if (m_ext == null)
                    m_ext = FormatInfo.Instance.GetExtensions(false);
                return m_ext;
            }

            protected set { base.Extensions = value; }
        }

        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            try
            {
                var vio = new VectorIO();
                return vio.ImportVector(connection);
            }
            catch (Exception ex)
            {
                // The log entry names the plugin and the connection, so a failure can be traced to
                // both. throw; then rethrows the original exception with its stack trace intact.
                Trace.TraceError("ImportVector.ImportInternal: Error executing {0} on file \"{1}\":\r\n{2}", this.Name, connection, ex);
                throw;
            }
        }
    }
}
