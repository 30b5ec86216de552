using PrideLix.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features.Controls;
using TalsaTor.Features.Input;
using TalsaTor.Features.Properties;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Features
{
    /// <summary>
    /// A group layer that owns its own features in Data and can also hold nested layers; selection,
    /// hit testing and rendering combine this layer's features with those of the nested layers.
    /// </summary>
    [Serializable]
    public partial class FeaturesLayer : GroupLayer, ILayerUI, IMetaData, IHistory, IControllable, IHasFeatures, IHasStyle, IHasSpatialIndex, ISupportUndo, ISupportSelection, ISupportInput, ISupportMenu, IImplementRibbon
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FeaturesLayer"/> class.
        /// </summary>
        public FeaturesLayer() : this(Guid.NewGuid().ToString(), "Features")
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeaturesLayer"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public FeaturesLayer(string name = "Features") : this(Guid.NewGuid().ToString(), name)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeaturesLayer"/> class.
        /// </summary>
        /// <param name="id">The Id</param>
        /// <param name="name">The name.</param>
        public FeaturesLayer(string id, string name) : base(id, name)
        {
            // Index is also set in the serialization constructor, which does not chain to this
            // one.
            Index = 50;
            // m_spatialIndex is a field initializer, so it already exists here when the Data
            // setter inserts into it.
            Data = new FeaturesData();
            IsReadOnly = false;
            Icon = Resources.edit_path;
            // The context menu is created once per layer and shown for the first selected feature
            // when it opens.
            m_layerContextMenu = new LayerContextMenuControl(this);
            m_layerContextMenu.Opening += LayerContextMenu_Opening;
        }

        private void LayerContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Null when nothing is selected in this layer or its nested layers.
            m_layerContextMenu.Feature = GetSelected().FirstOrDefault();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeaturesLayer"/> class.
        /// </summary>
        /// <param name="features">The features.</param>
        public FeaturesLayer(FeaturesData features) : this()
        {
            Data = features;

            // Falls back to "Features" when the data is null or has no name.
            Name = features != null && !features.Name.IsNullOrEmpty() ? features.Name : "Features";
            Source = features?.Source;
        }
        #endregion
        #region Properties 

        /// <summary>
        /// Gets the Group.
        /// </summary>
        /// <value>The Group.</value>
        public override string Group { get => LayerGroups.FEATURES; set { } }

        /// <summary>
        /// Gets or sets the features extents.
        /// </summary>
        /// <value>The features extents.</value>
        public override Extents Extents => Extents.Union(base.Extents, Data.Extents);

        /// <summary>
        /// Gets or sets the return data.
        /// </summary>
        /// <value>The descriptor.</value>
        [ReadOnly(true)]
        [Category("Data"),
        DisplayName("Configuration"),
        Description("Features Layer configuration")]
        public FeaturesData Data
        {
            get => m_featuresData;
            set
            {
                // Assigning the same instance again skips re-registering and re-indexing.
                if (m_featuresData == value) return;
                if (m_featuresData != null)
                    EventHelper.UnregisterAll(m_featuresData);
                m_spatialIndex.Clear();
                // Null is replaced by an empty FeaturesData, so Data is never null after
                // assignment.
                m_featuresData = value ?? new FeaturesData();
                m_featuresData.CreateMetaData();
                // Features are projected into the map's projection and indexed when the layer is
                // on a map; otherwise they are indexed only when their SRS already matches the
                // index, and the Map setter indexes them after projecting.
                if (Map != null && m_featuresData.Collection.SRS != Map.Projection.SRS)
                {
                    m_featuresData.Collection.Project(Map.Projection);
                    m_featuresData.Extents.Clear();
                }
                if (Map != null || m_featuresData.Collection.SRS == m_spatialIndex.Extents.SRS) // if we have spatial projection then assume the index is valid
                    m_spatialIndex.InsertRange(m_featuresData.Collection);
            }
        }

        /// <summary>
        /// Gets or sets the map this instance is assigned to.
        /// </summary>
        /// <value>The map.</value>
        [Browsable(false)]
        public override IMap Map
        {
            get => base.Map;
            set
            {
                // Re-assigning the same map keeps the existing index instead of rebuilding it.
                if (base.Map == value) return;
                base.Map = value;
                // The index is emptied on every map change, and left empty when the layer is
                // detached from a map.
                m_spatialIndex.Clear();
                if (value == null) return;
                // ensure we are the same
                if (Data.Collection.SRS != Map.Projection.SRS)
                {
                    // we need to project ourselves to get into alignment with the map
                    Data.Collection.Project(Map.Projection);
                    // Projecting changes the coordinates, so the cached extents are out of date.
                    Data.Extents.Clear(); // clear the extents so they get recalculated.
                }
                // update our spatial index
                m_spatialIndex.InsertRange(Data.Collection);
            }
        }

        #endregion

        #region IMetaData

        /// <summary>
        /// Gets or sets the context menu strip.
        /// </summary>
        /// <value>The context menu strip.</value>
        [Browsable(false)]
        public ContextMenuStrip ContextMenu => m_layerContextMenu;

        /// <summary>
        /// Gets or sets the comment associated with the features set.
        /// </summary>
        /// <value>The comment.</value>
        [Category("Data")]
        [DisplayName("Description")]
        [Description("Features Layer description")]
        public string Description { get => Data.Description; set => Data.Description = value; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version { get => Data.Version; set => Data.Version = value; }

        /// <summary>
        /// Gets the  date/time the object was created.
        /// </summary>
        /// <value>The date time the object was created.</value>
        public DateTime Created { get => Data.Created; set => Data.Created = value; }

        /// <summary>
        /// Gets a value indicating whether [created specified].
        /// </summary>
        /// <value><c>true</c> if [created specified]; otherwise, <c>false</c>.</value>
        public bool CreatedSpecified { get => Data.CreatedSpecified; set => Data.CreatedSpecified = value; }

        /// <summary>
        /// Gets or sets the date/time the object was last modified.
        /// </summary>
        /// <value>The date time modified.</value>
        public DateTime Modified { get => Data.Modified; set => Data.Modified = value; }

        /// <summary>
        /// Gets a value indicating whether [modified specified].
        /// </summary>
        /// <value><c>true</c> if [modified specified]; otherwise, <c>false</c>.</value>
        public bool ModifiedSpecified { get => Data.ModifiedSpecified; set => Data.ModifiedSpecified = value; }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>The created by.</value>
        public string CreatedBy { get => Data.CreatedBy; set => Data.CreatedBy = value; }

        /// <summary>
        /// Gets or sets the modified by.
        /// </summary>
        /// <value>The modified by.</value>
        public string ModifiedBy { get => Data.ModifiedBy; set => Data.ModifiedBy = value; }
        #endregion
        #region ILayer
        /// <summary>
        /// Gets or sets the persistable data - ISerializable as an Xml element.
        /// </summary>
        /// <value>The any data.</value>
        public override XmlElement Any { get => ToXmlElement(); set => Data = value.FromXmlElement(); }

        /// <summary>
        /// Serializing counts as saving, so the layer is marked clean.
        /// </summary>
        private XmlElement ToXmlElement()
        {
            IsDirty = false;
            // Layers saved into a template map have their metadata stripped.
            if (Map?.Source == "Template")
                Data.ClearMetaData();
            return Data.ToElement();
        } 
        #endregion

        #region IHasStyle
        /// <summary>
        /// Gets or sets the styles.
        /// </summary>
        /// <value>The styles.</value>
        [Browsable(false)]
        IStyle IHasStyle.Style { get => Data.Styles; set => Data.Styles = value as TalsaTor.Data.StyleModel.StyleGroup; }
        #endregion


        #region Serialization
        /// <summary>
        /// Initializes a new instance of the <see cref="FeaturesLayer" /> class from a serialization stream.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected FeaturesLayer(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The deserialized instance does not run the public constructors, so Index is set
            // again here.
            Index = 50;

            // Going through the Data setter creates the metadata and indexes the restored
            // features.
            Data = (FeaturesData)info.GetValue("Data", typeof(FeaturesData));
            m_layerContextMenu = new LayerContextMenuControl(this);
            m_layerContextMenu.Opening += LayerContextMenu_Opening;
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission.</exception>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Written under the same "Data" key that the serialization constructor reads.
            info.AddValue("Data", Data);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Changes the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public void Change(IFeature feature)
        {
            // Call this after a feature's geometry changes so the index matches its new position.
            m_spatialIndex.Change(feature);
        }

        /// <summary>
        /// Hit tests by the specified extents.
        /// </summary>
        /// <param name="extents">The extents.</param>
        /// <returns>IEnumerable&lt;IFeature&gt;.</returns>
        public IEnumerable<IFeature> HitTest(Extents extents)
        {
            List<IFeature> features = new List<IFeature>();
            // Nested layers are queried first, then this layer's own index; duplicates are not
            // removed.
            List<IFeature> data = Layers.OfType<IHasSpatialIndex>().SelectMany(x => x.HitTest(extents)).ToList();
            features.AddRange(data);
            data = m_spatialIndex.Query(extents);
            features.AddRange(data);
            return features;
        }

        #endregion 

        #region IHasFeatures

        /// <summary>
        /// Gets or sets the features.
        /// </summary>
        /// <value>The features.</value>
        [Category("Geometry")]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public IEnumerable<IFeature> Features => Data.Collection;

        /// <summary>
        /// Adds the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public void Add(IFeature feature)
        {
            // Features are projected into the map's projection before indexing, so index queries
            // in map coordinates find them.
            if (Map != null)
                if (feature.SRS != Map.Projection.SRS) // if we are in a different projection then project the item
                    feature.Project(Map.Projection);

            // Clearing the cached extents makes them recalculate with the new feature included.
            Data.Extents = null;
            Data.Collection.Add(feature as Feature);
            m_spatialIndex.Insert(feature);
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="features">The features.</param>
        public void AddRange(IEnumerable<IFeature> features)
        {
            // Each feature goes through Add so it is projected and indexed.
            foreach (Feature feature in features) Add(feature);
        }

        /// <summary>
        /// Removes the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns><c>true</c> if removed, <c>false</c> otherwise.</returns>
        public bool Remove(IFeature feature)
        {
            // Only features held directly by this layer are removed; nested layers are not
            // searched, and nothing is recorded when the feature is absent.
            if (!Data.Collection.Remove(feature as Feature)) return false;

            // Pushed so ISupportUndo.Undelete can restore it later.
            Deleted.Push(feature);
            feature.Unselect();

            m_spatialIndex.Remove(feature);
            this.ModifyMetaData();
            return true;
        }


        /// <summary>
        /// Containses the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="all">If <c>true</c> search all nested layers, otherwise just this layer.</param>
        /// <returns><c>true</c> if found, <c>false</c> otherwise.</returns>
        public bool Contains(IFeature feature, bool all = false) =>
            Data.Contains(feature, all) || all && Layers.OfType<IHasFeatures>().Any(x => x.Contains(feature, all));

        /// <summary>
        /// Indexes the of.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>System.Int32.</returns>
        public int IndexOf(IFeature feature) => Data.Collection.IndexOf(feature as Feature);

        /// <summary>
        /// Inserts the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="feature">The feature.</param>
        public void Insert(int index, IFeature feature)
        {
            if (Map != null && feature.SRS != Map.Projection.SRS)
                feature.Project(Map.Projection);
            Data.Extents = null;
            Data.Collection.Insert(index, feature as Feature);
            m_spatialIndex.Insert(feature);
        }

        /// <summary>
        /// Gets the <see cref="IFeature"/> with the specified i.
        /// </summary>
        /// <value>The <see cref="IFeature"/>.</value>
        /// <param name="i">The i.</param>
        /// <returns>IFeature.</returns>
        public IFeature this[int i] => Data.Collection[i];

        /// <summary>
        /// Gets the selected features of this layer and its nested layers.
        /// </summary>
        /// <returns>The selected features.</returns>
        public IEnumerable<IFeature> GetSelected()
        {
            // This layer's selected features come first, followed by those of nested layers.
            List<IFeature> selected = Data.Collection.Search(x => x.IsSelected);
            selected.AddRange(Layers.OfType<ISupportSelection>().SelectMany(x => x.GetSelected()));
            return selected;
        }

        /// <summary>
        /// Selects the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public void Select(IFeature feature)
        {
            feature.IsSelected = true;
            // Selecting also clears the feature's Tag.
            feature.Tag = null;
        }

        /// <summary>
        /// Clears the selected features.
        /// </summary>
        /// <returns>IEnumerable&lt;IFeature&gt;.</returns>
        public IEnumerable<IFeature> ClearSelected()
        {
            // ToList runs each clear immediately rather than on later enumeration of the result.
            List<IFeature> selected = Data.Collection.ClearSelected().ToList();
            selected.AddRange(Layers.OfType<ISupportSelection>().SelectMany(x => x.ClearSelected()).ToList());
            return selected;
        }
        #endregion

        #region UI
        /// <summary>
        /// Gets the toolbar control to display on the toolbar.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <returns>Control.</returns>
        public virtual Control GetToolbarControl(IController controller) => FeatureLayerToolbarControl.Instance(Controller);

        /// <summary>
        /// Loads the input handlers.
        /// </summary>
        /// <param name="view">The view that is to get the input handler.</param>
        public virtual void InitializeInput(IMapView view)
        {
            view.PushInputHandler(new FeatureInputHandler(view, this));
        }

        #endregion

        #region Undelete
        /// <summary>
        /// Gets the deleted features stack.
        /// </summary>
        /// <value>The deleted.</value>
        [Browsable(false)]
        public Stack<IFeature> Deleted { get; set; } = new Stack<IFeature>();

        /// <summary>
        /// Gets the deleted features.
        /// </summary>
        /// <value>The deleted.</value>
        IEnumerable<IFeature> ISupportUndo.Deleted => Deleted;

        /// <summary>
        /// Pops a feature off the Deleted stack.
        /// </summary>
        /// <returns>The item at the top of the Deleted stack - or null if the stack is empty.</returns>
        IFeature ISupportUndo.Undelete()
        {
            // An empty stack yields null instead of throwing.
            if (Deleted.Count == 0) return null;
            // get last item in undelete stack and re-create it
            IFeature item = Deleted.Pop();
            if (item == null) return null;

            // Add re-projects into the current map projection and re-indexes the feature; it is
            // not pushed back onto Deleted.
            Add(item); // add it back
            return item;
        }
        #endregion

        #region ILayerUI
        /// <summary>
        /// Get the DataWindow bound to the data.
        /// </summary>
        /// <param name="layer">The layer that will be assigned to the properties control.</param>
        /// <returns>ILayerControl.</returns>
        public virtual ILayerControl Properties(ILayer layer)
        {
            // A single properties control is reused until it is disposed or closed.
            if (m_featuresControl == null || m_featuresControl.IsDisposed)
            {
                m_featuresControl = new FeaturesLayerControl(Controller);
                // Closing drops the reference so the next call builds a fresh control.
                m_featuresControl.Closed += (s, e) => m_featuresControl = null;
            }
            m_featuresControl.Layer = layer;
            return m_featuresControl;
        }
        #endregion

        #region QuadTree
        /// <summary>
        /// The finest level of spatial indexing. Each item here indexes its own content.
        /// </summary>
        private readonly ISpatialIndex<IFeature> m_spatialIndex = SpatialIndexFactory<IFeature>.Create(null, "QuadTree");

        #endregion

        #region Renderable
        /// <summary>
        /// Gets the features in the rendering context's viewport.
        /// </summary>
        /// <param name="context">The render context.</param>
        /// <returns>Features to be rendered.</returns>
        public override IEnumerable<IFeature> GetFeaturesInView(IRenderContext context)
        {
            List<IFeature> results = base.GetFeaturesInView(context).ToList();
            // Hidden features are filtered out only from this layer's own index; nested layers
            // apply their own rules.
            results.AddRange(m_spatialIndex.Query(context.Viewport.Extents).Where(x => !x.Hidden));
            return results;
        }
        #endregion

        #region Fields
        private FeaturesData m_featuresData;
        private readonly LayerContextMenuControl m_layerContextMenu;
        /// <summary>
        /// The properties control is UI state and is not part of the serialized layer.
        /// </summary>
        [NonSerialized]
        private FeaturesLayerControl m_featuresControl;

        #endregion
    }
}
