using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.BaseMap.Objects
{
  /// <summary>
  /// List of simple features
  /// </summary>
  public class SimpleFeatureList : List<SimpleFeature>
  {
    #region Private Members
    /// <summary>
    /// spatial index
    /// </summary>
    private ISpatialIndex<SimpleFeature> m_spatialIndex;

    /// <summary>
    /// extents
    /// </summary>
    private Extents                      m_extents                 = new Extents();
    /// <summary>
    /// indicates this container is being loaded
    /// </summary>
    private int                          m_loading                 = 0;
    /// <summary>
    /// indicates that this container is loaded
    /// </summary>
    private int                          m_loaded                  = 0;
    /// <summary>
    /// indicates if the features have been projected
    /// </summary>
    public  bool                         Projected                 { get; set; } = false;
    #endregion

    #region Public Members

    /// <summary>
    /// Set to the current UTC time on creation, after a load and on every query, so it records when
    /// the list was last used.
    /// </summary>
    public DateTime                      Timestamp                { get; internal set; } = DateTime.UtcNow;
    public SimpleFeatureList()              => Loaded = false;

    public SimpleFeatureList(int capacity)
        : base(capacity)                    => Loaded = false;

    public SimpleFeatureList(IEnumerable<SimpleFeature> collection)
        : base(collection)                  => Loaded = false;

    /// <summary>
    /// Indicates whether this collection is Dirty
    /// </summary>
    public bool                          IsDirty                   { get; set; }
    /// <summary>
    /// Gets the extents.
    /// </summary>
    /// <value>The extents.</value>
    public Extents                       Extents                   { get => m_extents.IsNullOrEmpty() ? CalculateExtents() : m_extents; set => m_extents = value; }

    /// <summary>
    /// Name
    /// </summary>
    public string                        Name                      { get; set; }
    /// <summary>
    /// Copyright
    /// </summary>
    public string                        Copyright                 { get; set; }

    public int                           Level
    {
      get
      {
        // Returns -2 when the list is empty, -1 when features have mixed levels, otherwise the
        // level shared by every feature.
        if (Count == 0) return -2;
        var level = this[0].Level;
        if (TrueForAll(x=>x.Level == level))
          return level;
        return -1;
      }
    }
    /// <summary>
    /// Gets or sets the SRS.
    /// </summary>
    /// <value>The SRS.</value>
    public string                        SRS                       { get; set; }
    /// <summary>
    /// Indicates that this container is currently being loaded
    /// </summary>
    public bool                          Loading                   
    { 
      // Stored as an int rather than a bool so that Interlocked can swap it atomically; Load uses
      // CompareExchange on the same field.
      get => m_loading == 1;
      set => Interlocked.Exchange(ref m_loading, System.Convert.ToInt32(value));
    }
    /// <summary>
    /// Indicates whether this container has been loaded
    /// </summary>
    public bool                          Loaded
    {
      get => m_loaded == 1;
      set => Interlocked.Exchange(ref m_loaded, System.Convert.ToInt32(value));
    }
    /// <summary>
    /// Gets the name of the file that might have been used to load this container
    /// </summary>
    public string                        File                      { get; set; }
    #region ISpatialIndex<SimpleFeature> Members
    /// <summary>
    /// Creates a spatial index for the SimpleFeatureCollection.
    /// </summary>
    public void                          Index()
    {
      // Builds the index only once the list is loaded and only if no index exists yet; an empty
      // list never gets an index. Call ReIndex to rebuild one.
      if (!(Loaded && m_spatialIndex == null) || Count == 0) return;
      m_spatialIndex = SpatialIndexFactory<SimpleFeature>.Create(Extents, "QuadTree")
                                                         .InsertRange(this);
    }
    /// <summary>
    /// Queries the specified extents.
    /// </summary>
    /// <param name="extents">The extents.</param>
    /// <returns>ICollection&lt;SimpleFeature&gt;.</returns>
    public IList<SimpleFeature>          Query(Extents extents)
    {
      Index();
      Timestamp = DateTime.UtcNow;
      // Before the list is loaded there is no index, so a query returns an empty list rather than
      // throwing.
      return m_spatialIndex == null ? new List<SimpleFeature>() 
                                    : m_spatialIndex.Query(extents);
    }
    /// <summary>
    /// Queries the specified bounds by extents area use threshold.
    /// </summary>
    /// <param name="extents">The bounds.</param>
    /// <param name="level">The level.</param>
    /// <param name="threshold">The bouds must be larger than threshold.</param>
    /// <returns>IEnumerable&lt;SimpleFeature&gt;.</returns>
    public IList<SimpleFeature>          Query(Extents extents, int level, float threshold = -1f)
    {
      Index();
      Timestamp = DateTime.UtcNow;
      // A threshold of zero or less turns off the area filter. Otherwise the feature's area is
      // divided by the query area, so with a query area of 100 and a threshold of 0.05, a feature
      // of area 4 gives 0.04 and is dropped.
      return m_spatialIndex == null ? new List<SimpleFeature>()
                                    : m_spatialIndex.Query(extents)
                                                    .Where(x => threshold <= 0 || ((float)x.Extents.Area / (float)extents.Area) > threshold)
                                                    .Where(x => x.Level == level)
                                                    .ToList();
    }
    #endregion
    /// <summary>
    /// Projects to a new projection.
    /// </summary>
    /// <param name="projection">The projection.</param>
    /// <returns>long.</returns>
    public long                          Project(IProjection projection)
    {
      // Projected guards against projecting twice; a second call returns 0 and leaves the
      // coordinates unchanged.
      if (Projected || Count == 0) return 0L;
      ForEach(x => x.Project(projection));
      // Extents are recomputed after projection because the cached ones are still in the old
      // coordinate space.
      CalculateExtents();
      Projected = true;
      return Count;
    }
    /// <summary>
    /// Returns a count of points in the collection.
    /// </summary>
    public long                          PointCount => this.Sum(x => x.Points.Count());

    /// <summary>
    /// Clears the specified container.
    /// </summary>
    public void                          Clear()
    {
      // Loaded is cleared first so that Index does not rebuild the index from the emptied list.
      Loaded = false;
      base.Clear();
      m_spatialIndex?.Clear();
      m_spatialIndex = null;
    }
    public void                          ReIndex()
    {
      // The reference is dropped first because Index skips building while an index already exists.
      m_spatialIndex = null;
      Index();

    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Calculates the extents.
    /// </summary>
    /// <returns>Extents.</returns>
    private Extents                      CalculateExtents()
    {
      // Reuses the cached Extents instance and clears it before taking the union, so old bounds do
      // not linger.
      if (m_extents == null) m_extents = new Extents();
      m_extents.Clear();
      if (Count == 0) return m_extents;
      ForEach(f=>m_extents.Union(f.Extents));
      return m_extents;
    }
    #endregion

    #region Delegated methods
    internal void                        Load(Loader.IFeatureLoader loader, string fileName,
                                              IProjection projection)
    {
      // Only one load runs at a time; a concurrent call returns at once and does not wait for the
      // load in progress.
      if (Interlocked.CompareExchange(ref m_loading, 1, 0) == 1) return;
      try
      {
        var items = loader.Load(fileName);
        AddRange(items);

        Name = items.Name;
        Copyright = items.Copyright;
        // Extents and Projected come from the loader's list, so a list loaded already projected is
        // not projected again.
        Extents   = items.Extents;
        Projected = items.Projected;
        // The index is discarded so it can be rebuilt over the newly added features. Loaded is
        // still false here, so Index builds nothing until a later query.
        m_spatialIndex = null;
        Index();
        Timestamp = DateTime.UtcNow; 
        Loaded = true;
      }
      catch (Exception ex)
      {
        // Errors are only traced. Loaded stays false, but any items added before the failure stay
        // in the list.
        Trace.TraceError("SimpleFeatureList.Load: Error loading {0}:\r\n{1}", File, ex); 
      }
      finally
      {
        Loading = false;
      }
    }

    internal void                        Save(Loader.IFeatureLoader loader, string fileName)
    {
      // Clean lists are skipped, yet IsDirty is cleared in both cases. If Save throws, the flag
      // stays set.
      if(IsDirty) loader.Save(this, fileName);
      IsDirty       = false;
    }

    #endregion

  }
}
