using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using TalsaTor.Common.Properties;
using TalsaTor.Data;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>GroupLayer class that provides a container class to group layers.</summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GroupLayer : Layer, IControllable, ILayerContainer
    {
        #region Constructors

        /// <summary>Constructs a new instance of a GroupLayer class.</summary> 
        public GroupLayer() : this(Guid.NewGuid().ToString(), "Folder") { }

        /// <summary>Constructs a new instance of a GroupLayer class.</summary>
        /// <param name="id">The ID of the layer.</param>
        /// <param name="name">The display name for the layer.</param>
        public GroupLayer(string id, string name) : base(id, name)
        {
            // A new folder gets index 50, the feature group and an empty child collection whose
            // events are forwarded.
            Index = 50;
            Group = LayerGroups.FEATURES;
            Icon = Resources.Layers;
            Layers = new LayerCollection();

            //event handlers
            Layers.CollectionChanged += HandleLayers_CollectionChanged;
            // Child layer and data changes are re-raised from this group, so listeners on the
            // group see changes in nested layers.
            Layers.LayerChanged += HandleLayers_LayerChanged;
            Layers.DataChanged += HandleLayers_DataChanged;
        }

        ///<summary>Constructs a new instance of a GroupLayer class.</summary>
        ///<param name="name">The display name for the layer.</param>
        public GroupLayer(string name) : this(Guid.NewGuid().ToString(), name) {}

        /// <summary>Restores a group from a serialization stream; its child collection starts empty.</summary>
        protected GroupLayer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            Icon = Resources.Layers;
            Layers = new LayerCollection();
            Layers.CollectionChanged += HandleLayers_CollectionChanged;
            Layers.LayerChanged += HandleLayers_LayerChanged;
            Layers.DataChanged += HandleLayers_DataChanged;
        }

        /// <summary>The child layers' data, so that a saved map keeps what its groups hold.</summary>
        public override XmlElement Any
        {
            get
            {
                var document = new XmlDocument();
                using (var writer = document.CreateNavigator().AppendChild())
                    new XmlSerializer(typeof(LayerDataCollection)).Serialize(writer, new LayerDataCollection(Layers));
                return document.DocumentElement;
            }
            set
            {
                if (value == null) return;
                var children = (LayerDataCollection)new XmlSerializer(typeof(LayerDataCollection)).Deserialize(new StringReader(value.OuterXml));
                children.ForEach(x => Layers.Add(MapFactory.Instance.LoadLayer(x)));
            }
        }

        /// <summary>
        /// Setting the map also pushes it to every child layer; assigning the same map returns
        /// early and skips that propagation.
        /// </summary>
        public override IMap Map
        {
            get => base.Map;
            set
            {
                if (Map == value) return;
                base.Map = value;
                (Layers as LayerCollection).SetMap(Map);
            }
        }

        /// <summary>Gets the child layers.</summary>
        [ReadOnly(true)]
        [Category("Data")]
        [Description("Child layers")]        
        [Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(UITypeEditor))]
        public virtual ILayerCollection Layers { get; set; }

        #endregion

        #region Methods

        #region IRenderable Members

        /// <summary>Gets the extents of the layer.</summary>
        public override Extents Extents => Layers.GetExtents();

        #endregion

        #region IControllable Members

        /// <summary>Gets or Sets the instance of the controller on which this object will operate.</summary>
        public virtual IController Controller { get; internal set; }

        /// <summary>Sets the instance of the controller on which this object will
        /// operate.</summary>
        /// <param name="controller">The controller.</param>
        public virtual bool SetController(IController controller)
        {
            // The first controller set is kept and later calls do not replace it, but every call
            // still pushes it down to controllable children.
            if (Controller == null) Controller = controller;
            foreach (IControllable c in Layers.OfType<IControllable>()) c.SetController(Controller);
            return true;
        }

        #endregion
        
        /// <summary>Initializes this plugin.</summary>
        public override void Initialize()
        {
            // Children are initialized before the group and terminated before the group, so the
            // group's own work sees its children already prepared or released.
            foreach (var l in Layers)
                l.Initialize();
            base.Initialize();
        }

        /// <summary>Terminates this plugin.</summary>
        public override void Terminate()
        {
            foreach (var l in Layers)
                l.Terminate();
            base.Terminate();
        }

        private void HandleLayers_LayerChanged(object sender, TalsaTor.Interfaces.LayerEventArgs e) => RaiseLayerChanged(sender, e);
        private void HandleLayers_DataChanged(object sender, TalsaTor.Interfaces.LayerEventArgs e) => RaiseDataChanged(sender, e);
        /// <summary>
        /// A change to the child collection itself is reported as a layer change of this group.
        /// </summary>
        private void HandleLayers_CollectionChanged(object sender, TalsaTor.Interfaces.LayerCollectionEventArgs e) => RaiseLayerChanged(sender, new LayerEventArgs(this as ILayer));

        #region ILayerContainer Members

        /// <summary>Returns true if this container contains the specified layer.</summary>
        /// <param name="layer">The layer to look for.</param>
        /// <param name="depth">True if performing a recursive search.</param>
        public bool Contains(ILayer layer, bool depth = false)
        {
            // A layer with the group's own ID counts as contained, before any child is checked.
            if (ID == layer.ID) return true;
            if (Layers == null || Layers.Count <= 0) return false;
            return Layers.Contains(layer, depth);
        }

        /// <summary>Adds the specified layer.</summary>
        /// <param name="layer">The layer.</param>
        public void Add(ILayer layer)
        {
            // Add registers the layer before adding it and Remove unregisters it first, while
            // Insert does neither.
            layer.Register();
            Layers.Add(layer);
        }

        /// <summary>Returns the index of the specified layer.</summary>
        /// <param name="layer">The layer.</param>
        public int IndexOf(ILayer layer) => Layers.IndexOf(layer);

        /// <summary>Removes the specified layer from the container.</summary>
        /// <param name="layer">The layer to remove.</param>
        public bool Remove(ILayer layer)
        {
            layer.Unregister();
            return Layers.Remove(layer);
        }

        /// <summary>Inserts the specified layer at the specified index.</summary>
        /// <param name="index">The index to add the layer at.</param>
        /// <param name="layer">The layer to add.</param>
        public void Insert(int index, ILayer layer) => Layers.Insert(index, layer);

        #endregion

        #endregion
    }
}
