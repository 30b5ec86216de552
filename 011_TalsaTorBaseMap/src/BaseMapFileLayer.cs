/*
 * A map layer whose features come from a base map file, kept with its settings in BaseMapConfig.
 * Initialize picks the layer's working directory and reads the features from disk if none are set
 * yet. It styles them once, guarded by Processed, and projects them into the map's projection.
 * Extents and GetFeaturesInView then read that projected list. Only the configuration is written
 * out through Any; the features are rebuilt on the next Initialize. The context menu and the
 * properties control are created on first request and cached in private fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml;
using PrideLix.Utility;
using TalsaTor.BaseMap.Objects;
using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using System.Xml.Serialization;

namespace TalsaTor.BaseMap
{
    /// <summary>
    /// Class BaseMapFileLayer represents .MP file.
    /// </summary>
    [Serializable]
    public class BaseMapFileLayer : Layer, ILayerUI, ISupportMenu, ISupportInput, IControllable, IBaseMapLayer
    {
        #region Layer info...
        /// <summary>
        /// Constructor for base map layer.
        /// </summary>
        public BaseMapFileLayer()
            : base(Guid.NewGuid(), string.Empty)
        {
            ID = Guid.NewGuid();
            BaseMapConfig = new BaseMapConfig();
            Index = (int)LayerType.Database;
            Icon = TalsaTor.BaseMap.Properties.Resources.layer_database;
            Persist = true;
        }
        /// <summary>
        /// Construct layer from configuration data.
        /// </summary>
        /// <param name="data">Configuration data.</param>
        public BaseMapFileLayer(BaseMapConfig data)
            : this()
        {
            // This replaces the default config made by this(); a null here leaves BaseMapConfig
            // null, and Any and Initialize both dereference it.
            BaseMapConfig = data;
            Icon = TalsaTor.BaseMap.Properties.Resources.layer_database;
            Persist = true;
        }
        /// <summary>
        /// is this layer processed. Used by loaded by file.
        /// </summary>
        internal bool Processed { get; set; }
        #endregion
        #region Public Properties...
        /// <summary>
        /// Features collection.
        /// </summary>
        [Category("Data"), ReadOnly(true), Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public SimpleFeatureList Features { get; set; }
        /// <summary>
        /// Configuration data.
        /// </summary>
        [Category("Data"), ReadOnly(true), Description("Base Map layer configuration")]
        public BaseMapConfig BaseMapConfig { get; internal set; }
        /// <summary>
        /// Xml element for serialization and deserialization.
        /// </summary>
        public override XmlElement Any
        {
            // Only BaseMapConfig is serialized, so the features are not part of the saved XML.
            get { return BaseMapConfig.ToElement<BaseMapConfig>(); }
            set { BaseMapConfig = Serializable<BaseMapConfig>.FromElement(value); }
        }
        /// <summary>
        /// extents of layer.
        /// </summary>
        public override Extents Extents
        {
            // Each read projects the features into the map's current projection before returning
            // their extents; with no features loaded, an empty Extents is returned.
            get 
            {   if (Features == null)
                    return new Extents();
                    
                Features.Project(Map.Projection);
                return Features.Extents; 
                }
        }
        [ReadOnly(true), Category("State"), Description("Is the layer read-only")]
        public override bool? IsReadOnly
        {
            // The setter ignores assignments, so this property always reports null.
            get { return null; }
            set { /* do not alter mode */ }
        }

        #endregion

        #region Initialization and loading...
        /// <summary>
        /// The directory is chosen in order: the configured BaseDirectory, then the folder of the
        /// map's history source, then the folder of the map's "TemplateSource" field. If all are
        /// empty, m_directory keeps its previous value.
        /// </summary>
        public override void Initialize()
        {
            // determine our current directory
            if (!BaseMapConfig.BaseDirectory.IsNullOrEmpty())
                BaseMapConfig.m_directory = BaseMapConfig.BaseDirectory;
            else if (!((IHistory)Map).Source.IsNullOrEmpty())
                BaseMapConfig.m_directory = Path.GetDirectoryName(((IHistory)Map).Source);
            else
                if (!Map.Fields.Get<string>("TemplateSource").IsNullOrEmpty())
                    BaseMapConfig.m_directory = Path.GetDirectoryName(Map.Fields.Get<string>("TemplateSource"));

            // Features already supplied, as the importer does, are used as they are, and the file
            // is not read again.
            if (Features == null)
                Features = BaseMapReader2.Read(this.BaseMapConfig.IndexFileName);
            // get this on the draw pass.
            if (!Processed)
            {
                // With no StyleData, styling goes through Controller.StyleManager, so
                // SetController must run before Initialize. Otherwise the type data file is
                // applied with the map's style manager.
                if (BaseMapConfig.StyleData.IsNullOrEmpty())
                    Utility.Load(Controller.StyleManager).Process(Features);
                else
                    TypeData.ProcessItems(Features, BaseMapConfig.TypeDataFileName, Map.StyleManager);
                // Setting the flag keeps a repeated Initialize from styling the same features
                // twice.
                Processed = true;
            }
            // Projection runs on every Initialize, even when styling is skipped.
            Features.Project(Map.Projection);
            base.Initialize();
        }
        
        /// <summary>The layer's features within the view.</summary>
        public override System.Collections.Generic.IEnumerable<IFeature> GetFeaturesInView(IRenderContext context)
            => Features == null ? Enumerable.Empty<IFeature>() : Features.Query(context.Viewport.Extents);
        #endregion

        #region context menus...
        private BaseMapContextMenu m_menu;
        /// <summary>
        /// Property to expose a context menu.
        /// </summary>
        public ContextMenuStrip ContextMenu
        {
            get
            {
                // The menu and its Opening handler are created once, so the handler is never
                // attached twice.
                if (m_menu == null)
                {
                    m_menu = new BaseMapContextMenu();
                    m_menu.Opening += Menu_Opening;
                }
                return m_menu;
            }
        }
        private void Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every opening trims the menu back to its first item, which drops items added during
            // earlier openings. The menu must therefore hold at least one item.
            var first = m_menu.Items[0];
            m_menu.Items.Clear();
            m_menu.Items.Add(first);
        }
        private void ToolStripItem_Click(object sender, EventArgs e)
        {
            // Clicks from anything other than a menu item whose Tag is a SimpleFeature are
            // ignored.
            var tsi = sender as ToolStripMenuItem;

            if (tsi == null) return;

            var o = tsi.Tag as SimpleFeature;
            if (o == null)
                return;

            MessageBox.Show(o.ToString());
        }
        #endregion
        #region ISupportInput Members
        public void InitializeInput(IMapView view)
        {
            /* Not needed anymore */
        }
        public bool SetController(IController controller)
        {
            // The controller is stored unconditionally, and the method reports success every time.
            Controller = controller;
            return true;
        }

        /// <summary>
        /// Controller associated with this layer.
        /// </summary>
        [Browsable(false)]
        public IController Controller { get; internal set; }
	    #endregion
        #region ILayerUI Members
        private BaseMapControl m_baseMapControl;
        public ILayerControl Properties(ILayer layer)
        {

            // A cached control is reused until it is disposed. The Closed handler clears the field
            // so that the next call builds a fresh one. If the layer argument is not a
            // BaseMapFileLayer, the control receives null.
            if (m_baseMapControl == null || m_baseMapControl.IsDisposed)
            {
                m_baseMapControl = new BaseMapControl(layer as BaseMapFileLayer, Controller);

                m_baseMapControl.Closed += (x, y) => { m_baseMapControl = null; };

            }
            return m_baseMapControl;
        }
        #endregion
    }
}
