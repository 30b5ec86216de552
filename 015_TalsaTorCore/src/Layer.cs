/*
 * Holds a layer's identity, metadata and display settings, and serializes them through
 * ISerializable as named entries. The map reference and the event handlers are left out of
 * serialization, so a restored layer has no map until a LayerCollection attaches it. Parent,
 * IndexOf, Next, Previous and IsActive all depend on Map and give null, -1 or false when Map is
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using TalsaTor.Data;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Base of every layer: identity, metadata, display settings and its place in a map.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Layer : IDBase, ILayer, ISerializable
    {
        /// <summary>
        /// Backing field for Visible, so the setter can compare values and the serialization
        /// constructor can restore the value without raising events.
        /// </summary>
        private bool m_visible = true;
        /// <summary>
        /// Not serialized; LayerCollection.Attach sets it when the layer is added.
        /// </summary>
        [NonSerialized] private IMap m_map;

        public Layer(string id, string name) : base(id, name) => InitMetaData();

        public Layer(Guid id, string name) : base(id, name) => InitMetaData();

        /// <summary>
        /// Stamps a new layer on this class's own properties (not through IMetaData, which a
        /// subclass such as FeaturesLayer maps onto data it has not created yet); the id is kept.
        /// </summary>
        private void InitMetaData()
        {
            // Uses local time and the current user name; Modified is left unset.
            Created = DateTime.Now;
            CreatedSpecified = true;
            CreatedBy = Environment.UserName;
        }

        /// <summary>Restores the values written by <see cref="GetObjectData"/>.</summary>
        protected Layer(SerializationInfo info, StreamingContext context)
        {
            // Each key must match one written by GetObjectData, and a missing key throws. Field
            // initializers still run for this constructor, so entries that are never written, such
            // as Version, CreatedBy, MinVisible and MaxVisible, come back with their initial
            // values.
            ID = (Guid)info.GetValue("ID", typeof(Guid));
            Name = info.GetString("Name");
            Type = info.GetString("Type");
            Description = info.GetString("Description");
            Source = info.GetString("Source");
            // Writes the field directly so that restoring raises no PropertyChanged or
            // LayerChanged.
            m_visible = info.GetBoolean("Visible");
            Index = info.GetInt32("Index");
            Group = info.GetString("Group");
            Persist = info.GetBoolean("Persist");
            Alpha = info.GetInt16("Alpha");
            Fields = (FieldCollection)info.GetValue("Fields", typeof(FieldCollection));
            Created = info.GetDateTime("Created");
            Modified = info.GetDateTime("Modified");
        }

        /// <summary>
        /// Virtual so a subclass can add entries; an override that calls base keeps the keys the
        /// protected constructor reads.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ID", ID);
            info.AddValue("Name", Name);
            info.AddValue("Type", Type);
            info.AddValue("Description", Description);
            info.AddValue("Source", Source);
            info.AddValue("Visible", m_visible);
            info.AddValue("Index", Index);
            info.AddValue("Group", Group);
            info.AddValue("Persist", Persist);
            info.AddValue("Alpha", Alpha);
            // Written with as, so a Fields of any other IFieldCollection type is stored as null.
            info.AddValue("Fields", Fields as FieldCollection);
            info.AddValue("Created", Created);
            info.AddValue("Modified", Modified);
        }

        #region Events

        /// <summary>
        /// Keeps subscribers out of the serialized object graph.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<LayerEventArgs> LayerChanged;

        [field: NonSerialized]
        public event EventHandler<LayerEventArgs> DataChanged;

        /// <summary>
        /// An event can only be invoked inside its declaring class, so subclasses raise it through
        /// these helpers.
        /// </summary>
        protected void RaiseLayerChanged(object sender, LayerEventArgs e) => LayerChanged?.Invoke(sender, e);

        protected void RaiseDataChanged(object sender, LayerEventArgs e) => DataChanged?.Invoke(sender, e);

        #endregion

        #region Metadata

        /// <summary>
        /// The metadata properties live on the layer itself, so the layer is returned as its own
        /// metadata.
        /// </summary>
        [Browsable(false)]
        public IMetaData MetaData => this;

        [Category("Data")]
        public string Description { get; set; }

        [Browsable(false)]
        public bool IsDirty { get; set; }

        public string Source { get; set; }
        public string Version { get; set; }
        public DateTime Created { get; set; }
        public bool CreatedSpecified { get; set; }
        public string CreatedBy { get; set; }
        public DateTime Modified { get; set; }
        public bool ModifiedSpecified { get; set; }
        public string ModifiedBy { get; set; }

        #endregion

        #region Properties

        /// <summary>The map or group holding this layer, found from the map.</summary>
        [Browsable(false)]
        public ILayerContainer Parent
        {
            get
            {
                // Checks the map's top level first, then searches every nested container for one
                // that holds the layer directly; the x != this test skips the layer itself.
                if (Map == null) return null;
                if (Map.Layers.Contains(this, false)) return Map;
                return Map.Layers.AllLayers.OfType<ILayerContainer>().FirstOrDefault(x => x != this && x.Layers.Contains(this, false));
            }
        }

        [Browsable(false)]
        public virtual IMap Map { get => m_map; set => m_map = value; }

        [Browsable(false)]
        public IFieldCollection Fields { get; set; } = new FieldCollection();

        [Browsable(false)]
        public bool ShowInGUI { get; protected set; } = true;

        [Browsable(false)]
        public bool ShowProperties { get; protected set; } = true;

        [Browsable(false)]
        public Icon Icon { get; set; }

        [Category("Data")]
        public string Type { get; set; }

        /// <summary>
        /// Falls back to the runtime class name when Type is null.
        /// </summary>
        [Category("Data")]
        public virtual string TypeDisplayName => Type ?? GetType().Name;

        [Browsable(false)]
        public bool FromTemplate { get; set; }

        /// <summary>True when this is the active layer of its map; setting it makes it so.</summary>
        [Browsable(false)]
        public bool IsActive
        {
            get => Map != null && Map.Layers.Active == this;
            set
            {
                if (Map == null) return;
                // Clearing only happens when this layer is the active one, so setting false never
                // unsets another layer.
                if (value) Map.Layers.Active = this;
                else if (Map.Layers.Active == this) Map.Layers.Active = null;
            }
        }

        [Category("Display")]
        public virtual bool Visible
        {
            get => m_visible;
            set
            {
                // The early return means events fire only on a real change.
                if (m_visible == value) return;
                m_visible = value;
                OnPropertyChanged();
                RaiseLayerChanged(this, new LayerEventArgs(this));
            }
        }

        [Category("State")]
        public virtual bool? IsReadOnly { get; set; }

        [Browsable(false)]
        public object Tag { get; set; }

        [Category("Data")]
        public virtual Extents Extents => new Extents();

        [Browsable(false)]
        public bool Persist { get; set; } = true;

        [Category("Display")]
        public short Alpha { get; set; } = 255;

        [Browsable(false)]
        public int Index { get; set; }

        [Category("Display")]
        public virtual string Group { get; set; }

        [Browsable(false)]
        public bool IsInitialized { get; protected set; }

        [Category("Display")]
        public double MinVisible { get; set; }

        [Category("Display")]
        public double MaxVisible { get; set; } = double.MaxValue;

        #endregion

        #region Methods

        public virtual void Initialize() => IsInitialized = true;

        public virtual void Terminate() => IsInitialized = false;

        /// <summary>A copy made from the layer's saved data, with new IDs and no map.</summary>
        public ILayer Clone() => MapFactory.Instance.LoadLayer(new LayerData(this)).NewIDs();

        object ICloneable.Clone() => Clone();

        /// <summary>
        /// Returns -1 when the layer has no map or no parent holds it.
        /// </summary>
        public int IndexOf() => Parent?.IndexOf(this) ?? -1;

        public ILayer Next()
        {
            var index = IndexOf();
            // An index of 0 or more implies Parent is not null. For example, with three layers the
            // last has index 2, and 3 is not less than 3, so the result is null.
            return index >= 0 && index + 1 < Parent.Layers.Count ? Parent.Layers[index + 1] : null;
        }

        public ILayer Previous()
        {
            var index = IndexOf();
            // The first layer (0) and a layer with no parent (-1) both return null.
            return index > 0 ? Parent.Layers[index - 1] : null;
        }

        /// <summary>The layer's own features in view; a plain layer has none.</summary>
        public virtual IEnumerable<IFeature> GetFeaturesInView(IRenderContext viewport) => Enumerable.Empty<IFeature>();

        /// <summary>
        /// Equality uses ID only, so a Clone, which gets new IDs, never equals its source.
        /// </summary>
        public bool Equals(ILayer other) => other != null && ID == other.ID;

        /// <summary>
        /// Disposing only terminates the layer, setting IsInitialized back to false.
        /// </summary>
        public virtual void Dispose() => Terminate();

        #endregion
    }
}
