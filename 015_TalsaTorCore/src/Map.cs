using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using Style = TalsaTor.Data.StyleModel.Style;


namespace TalsaTor.Core
{
	// ReSharper disable once InheritdocConsiderUsage
	internal class Map : IDBase, IMap
	{
		#region Class Members

		private readonly LayerCollection m_layers;
		private string m_type;
		private bool m_isDirty;

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Map"/> class.
		/// </summary>
		public Map()
			: this(string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Map"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <exception cref="ArgumentNullException">name</exception>
		public Map(string name)
			: base(name)
		{
			// Metadata is created before the layer collection is wired up, so the change handlers
			// below always find it present.
			MetaDataHelper.CreateMetaData(this);

			m_layers = new LayerCollection(this);
			// Adding, removing or reordering layers stamps the metadata as modified but leaves
			// IsDirty untouched.
			m_layers.CollectionChanged += HandleLayers_CollectionChanged;
			m_layers.LayerChanged += HandleLayers_LayerChanged;

			// The projection comes from the current configuration at construction time; later
			// configuration changes do not reach an existing map.
			Projection = ProjectionFactory.Create(Configuration.Current.Settings.ProjectionLib, Configuration.Current.Settings.Projection);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Map"/> class.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name">The name.</param>
        /// <exception cref="System.ArgumentNullException">name</exception>
        private Map(Guid id, string name)
			: this(name)
        {
            // The chained constructor has already built layers and metadata under a fresh
            // identity, so the stored ID is applied last.
            ID = id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Map"/> class.
        /// </summary>
        /// <param name="mapData">The source.</param>
        public Map(MapData mapData)
            : this(mapData.ID, mapData.Name)
        {
            // Copying metadata here overwrites what the chained constructor created, so loaded
            // maps keep their stored creation and modification details.
            MetaDataHelper.CopyMetaData(this, mapData);

            // These replace the empty defaults set by the property initializers with copies built
            // from the loaded data.
            Fields = new FieldCollection(mapData.Fields);
            Styles = new StyleGroup(mapData.Styles);
            Attachments = new PathTypeCollection(mapData.Attachments);
		}
		#endregion
		#region Properties


		public virtual IMetaData MetaData => this;

		[Browsable(false)]
		public virtual bool IsDirty
		{
			get => m_isDirty;
            set => m_isDirty = value;
        }

        /// <summary>
        /// The map file attachments
        /// </summary>
        [Category("Data")]
        [Description("Map attachments")]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public IPathCollection Attachments { get; } = new PathTypeCollection();

		/// <summary>
		/// Free text description of the map
		/// </summary>
		[Category("Data")]
		[Description("Free text description of the map")]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		public string Description { get; set; }

		/// <summary>
		/// Map Fields
		/// </summary>
		[ReadOnly(true)]
		[Category("Data")]
		[Description("Data fields associated with the map")]
		[Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public IFieldCollection Fields { get; } = new FieldCollection();


        /// <summary>
        /// Map source, if info for another map
        /// </summary>
        [Category("Data")]
		[Description("Map source, if imported from another system")]
		public virtual string Source { get; set; }

        /// <summary>
        /// Styles for the map.
        /// </summary>
        [ReadOnly(true)]
        [Category("Data")]
        [Description("Styles associated with the map")]
        public StyleGroup Styles { get; set; } = new StyleGroup();

        /// <summary>
        /// The map Version
        /// </summary>
        public string Version { get; set; }

        public DateTime Created { get; set; }
        public bool CreatedSpecified { get; set; }
        public DateTime Modified { get; set; }
        public bool ModifiedSpecified { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }

        [Browsable(false)]
        public IController Controller { get; internal set; }

		/// <summary>
		/// Collection of FeatureLayers for the currentView
		/// </summary>
		[Category("Data")]
		[Description("Map layers")]
		[Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
		public ILayerCollection Layers => m_layers;

        /// <summary>
        /// Map type
        /// </summary>
        [Category("Data")]
        [Description("Free text description of the map type (Planning, operations, etc)")]
		public virtual string Type
		{
			get => m_type;
			set
			{
				m_type = value;
				OnPropertyChanged("Type");
			}
		}

		[Browsable(false)]
		public object Tag { get; set; }

		/// <summary>
		/// Gets the Extents of the map. Returns the Web Mercator extent when the layers hold no data. 
		/// </summary>
		/// <value>
		/// The extent of the map
		/// </value>
		[Category("Data")]
		[Description("The geographic extents in projected coordinates of the data on all layers of the map")]
		public Extents Extents
		{
			get
			{
				// Starts from an empty extent and lets every layer widen it; with no layer data
				// the result stays empty and Web Mercator is returned instead.
				var extents = new Extents(Extents.Empty);
				extents = Layers.GetExtents(extents);
				return extents.IsNullOrEmpty() ? Extents.WebMercator : extents;
			}
		}

		/// <summary>
		/// Gets the projection.
		/// </summary>
		/// <value>
		/// The projection.
		/// </value>
		[Category("Meta")]
		[Description("The map projection")]
		public IProjection Projection { get; private set; }

		/// <summary>
		/// Gets or sets the style manager.
		/// </summary>
		/// <value>
		/// The style manager.
		/// </value>
		[Browsable(false)]
		public IStyleManager StyleManager { get; set; }
		#endregion
		#region Fields
		#region Extents

		/// <summary>
		/// Gets or sets the extents of the visible map.
		/// </summary>
		[ReadOnly(true)]
		[Category("Display")]
		[Description("Geographic extents of the area visible in the window")]
		public Extents Viewport
		{
			// Stored as a map field rather than a backing member, so it is saved and cloned along
			// with the other fields.
			get => Fields.Get((Extents) null, "Viewport");
            set => Fields.Set(value, "Viewport");
        }

		/// <summary>
		/// Is the map read-only
		/// </summary>
		[Category("State")]
		[Description("Is the map read-only")]
		public virtual bool? IsReadOnly
		{
			get => Fields.Get<bool?>("IsReadOnly", null);
            // False is stored as null, so only a true value ever occupies the field; reading back
            // yields true or null, never false.
            set => Fields.Set(value.GetValueOrDefault(false) ? value : (bool?) null, "IsReadOnly");
        }

        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        /// <value>
        /// The style.
        /// </value>
        [Browsable(false)]
        IStyle IHasStyle.Style { get => Styles; set => Styles = value as StyleGroup; }

		#endregion
		#endregion
		#region Private Functions


		/// <summary>
		/// Handles the LayerChanged event of the Layers control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="LayerEventArgs"/> instance containing the event data.</param>
		private void HandleLayers_LayerChanged(object sender, LayerEventArgs e)
		{
			// if the layer persists, then alter the map as dirty. Otherwise, don't worry about it.
			if (e.Layer.Persist)
				IsDirty = true;

			// don't want to set the state aspect of the data
// ReSharper disable once ExplicitCallerInfoArgument
			this.ModifyMetaData(null, "");
		}
        #endregion

        #region Events
        /// <summary>
        /// Handles the CollectionChanged event of the Layers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LayerCollectionEventArgs"/> instance containing the event data.</param>
        private void HandleLayers_CollectionChanged(object sender, LayerCollectionEventArgs e)
        {
            // don't want to set the state aspect of the data
// ReSharper disable once ExplicitCallerInfoArgument
            this.ModifyMetaData(null, "");
        } 
        #endregion

        #region Public Functions

		/// <summary>
		/// Sets the controller.
		/// </summary>
		/// <param name="controller">The controller.</param>
		/// <returns></returns>
		public bool SetController(IController controller)
		{
			// Always reports success, whether or not the controller changed.
			if (Controller != controller)
				Controller = controller;

			return true;
		}

		#region Map Layer Methods

		/// <summary>
		/// Adds the specified layer.
		/// </summary>
		/// <param name="layer">The layer.</param>
	    public void Add(ILayer layer)
	    {
			if(layer==null)
				throw new ArgumentNullException(nameof(layer));

			// Adding a layer that is already a top-level member only logs a warning, so repeated
			// adds are harmless.
			if (Layers.Contains(layer, false))
			{
				Trace.TraceWarning("Map.Add: Layer {0} is already contained in map {1}", layer.Name, Name);
				return;
			}

			// Inserts after the last layer whose Index is not greater than the new one, keeping
			// layers ordered by Index. Example: with Index values 1, 3, 5 a layer with Index 4
			// lands at position 2, right after 3. If none qualifies, IndexOf on null is expected
			// to give -1, putting the layer first.
			var last = Layers.Where(x => x.Index <= layer.Index).OrderBy(x => x.Index).LastOrDefault();
			var index = Layers.IndexOf(last) + 1;
			Layers.Insert(index, layer);
	    }

	    /// <summary>
		/// Determines whether [contains] [the specified layer].
		/// </summary>
		/// <param name="layer">The layer.</param>
		/// <param name="depth">if set to <c>true</c> [depth].</param>
		/// <returns>
		/// 	<c>true</c> if [contains] [the specified layer]; otherwise, <c>false</c>.
		/// </returns>
        public bool Contains(ILayer layer, bool depth = false) => Layers.Contains(layer, depth);

	    /// <summary>
		/// Indexes the of.
		/// </summary>
		/// <param name="layer">The layer.</param>
		/// <returns></returns>
        public int IndexOf(ILayer layer) => Layers.IndexOf(layer);

	    /// <summary>
		/// Inserts the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="layer">The layer.</param>
        public void Insert(int index, ILayer layer) => Layers.Insert(index, layer);

	    /// <summary>
		/// Removes the specified layer.
		/// </summary>
		/// <param name="layer">The layer.</param>
		/// <returns></returns>
	    public bool Remove(ILayer layer)
	    {
		    // The Contains check keeps removal to top-level layers and returns false for an
		    // unknown layer before Remove is reached.
		    return Layers.Contains(layer, false) && Layers.Remove(layer);
	    }

	    #endregion
		public void Terminate()
		{
			// Walks every layer, nested ones included; one layer failing to terminate is logged
			// and does not stop the rest.
			foreach (var layer in Layers.AllLayers)
			{
				try
				{
					layer.Terminate();
				}
				catch (Exception e)
				{
					Trace.TraceError("Map.Terminate: Error terminating layer {0}:\r\n{1}", layer.Name, e);
				}
			}
		}

		/// <summary>
		/// Gets the altitude.
		/// </summary>
		/// <param name="coordinate">The coordinate.</param>
		/// <returns></returns>
		public Distance GetAltitude(Coordinate coordinate)
		{
			// Only the first top-level layer with elevation is consulted; without one the
			// coordinate's own altitude is returned.
			IHasElevation elevationLayer = Layers.FirstOrDefault(x => x is IHasElevation) as IHasElevation;

		    if (elevationLayer == null)
		        return coordinate.Altitude;

			// A clone is passed so the elevation layer cannot alter the caller's coordinate.
			return elevationLayer.GetElevation(coordinate.Clone());
		}

		

		#region ICloneable

		object ICloneable.Clone() => ObjectHelper.Clone(this);

	    public IMap Clone()
	    {
		    // Deep copy by saving to memory and loading again, so the result matches what
		    // serialization keeps; anything not saved is lost, and the ID is the one stored.
		    using (var stream = new MemoryStream())
		    {
			    MapFactory.Instance.Save(this, stream, "");
			    // Rewinds to the start so Load reads what Save just wrote.
			    stream.Position = 0;
			    return MapFactory.Instance.Load(stream, "");
		    }
	    }

        #endregion

		#region IEquatable<IMap> Members

        public bool Equals(IMap other)
		{
			if (other == null)
				return false;
			if (ReferenceEquals(this, other))
				return true;

			return ID == other.ID;
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Hash code uses only the ID, matching Equals.
		/// </summary>
		public override int GetHashCode() => ID.GetHashCode();

        #endregion
		#endregion
	}
}
