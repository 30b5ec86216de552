namespace TalsaTor.BaseMap
{
    using System.Diagnostics;
    using System.Xml;
    using TalsaTor.BaseMap.Forms;
    using TalsaTor.Interfaces;
    using TalsaTor.PluginLib;

    /// <summary>
    /// A layer plugin for the BaseMapConfig files.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class LayerPlugin : PluginBase, ILayerPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LayerPlugin"/> class.
        /// </summary>
        public LayerPlugin()
            : base("{EA4F9573-15CB-449A-B7E5-499C2C972930}", 
                       "Base Map Layer",
                       "A layer that displays topographic data stored on your hard drive")
        {
            Priority = 399;
            Icon = Properties.Resources.layer_database;
        }

        #region IRequiresConfiguration Members

        

        /// <summary>
        /// This plugin's configuration is the shared BaseMapIndex. Reading serializes the whole
        /// index, and assigning loads it from the given element.
        /// </summary>
        public override XmlElement Any
        {
            get
            {
                return BaseMapIndex.Instance.ToElement();
            }
            set
            {
                BaseMapIndex.Load(value);
            }
        }

        #endregion

        #region ILayerPlugin Members
        
        /// <summary>
        /// Creates the layer, prompting the user to choose a base map first.
        /// </summary>
        /// <returns></returns>
        public ILayer CreateLayer()
        {
            // The form is disposed on leaving the block, so the chosen BaseMap is read inside it.
            using (var form = new ChooseBaseMapForm())
            {
                // Cancelling the chooser creates no layer and returns null.
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return null;

                return new BaseMapLayer
                {
                    BaseMapConfig = form.BaseMap
                };
            }
        }

        /// <summary>
        /// Returns a layer instance from the supplied configuration.
        /// </summary>
        /// <param name="any">Xml configuration element, in the namespace specified by the configureable classes default namespace.</param>
        /// <returns>
        /// An instance of the layer for this plugin.
        /// </returns>
        public ILayer CreateLayer(XmlElement any)
        {
            // The layer restores itself from the saved element, with no dialog.
            return new BaseMapLayer{ Any = any };
        }

        /// <summary>
        /// Gets the type of the layer.
        /// </summary>
        /// <value>The type of the layer.</value>
        public string CreatesType
        {
            // This is the namespace-qualified type name of BaseMapLayer.
            get { return typeof(BaseMapLayer).ToString(); }
        }

        #endregion
    }
}
