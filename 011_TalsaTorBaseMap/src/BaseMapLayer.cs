using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml;
using PrideLix.EventBroker;
using PrideLix.Utility;
using TalsaTor.BaseMap.Forms;
using TalsaTor.BaseMap.Manager;
using TalsaTor.BaseMap.Properties;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

using Settings = TalsaTor.BaseMap.Properties.Settings;

namespace TalsaTor.BaseMap
{
  /// <summary>
  /// basemap layer
  /// </summary>
  [Serializable]
  public class BaseMapLayer : Layer, ILayerUI, ISupportMenu, ISupportInput, IControllable, IBaseMapLayer, IHasElevation
  {
    /// <summary>
    /// Managers are shared by every layer instance and keyed by config name, so layers with the
    /// same config name use one manager.
    /// </summary>
    [NonSerialized]
    private static readonly Dictionary<string, IMapManager> s_mapManager =  new Dictionary<string, IMapManager>();

    // for querying features
    private readonly LocalItemType[] items =
      {
        new LocalItemType() { Code = 34, ObjectType = FeatureType.Area },
        new LocalItemType() { Code = 33, ObjectType = FeatureType.Area },
        new LocalItemType() { Code = 32, ObjectType = FeatureType.Area },
        new LocalItemType() { Code = 40, ObjectType = FeatureType.Line },
        new LocalItemType() { Code = 26134, ObjectType = FeatureType.Point },
        new LocalItemType() { Code = 25344, ObjectType = FeatureType.Point },
        new LocalItemType() { Code = 26112, ObjectType = FeatureType.Point },
      };

    #region Contruction

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseMapLayer"/> class.
    /// </summary>
    public BaseMapLayer()
      : base(Guid.NewGuid(), Resources.LayerName)
    {
      // The index is filled from disk on every construction, before the layer's own properties are
      // set.
      LookForNewBaseMaps();

      Index = 10;
      Group = LayerGroups.BASE_MAPS;
      Icon = Resources.layer_database;

      // basemap is a resource, not layer
      Persist = true;
    }

    /// <summary>
    /// Parses the <See cref="Settings"/>.BaseMapsFileName directory for new maps.
    /// </summary>
    private void LookForNewBaseMaps()
    {
      try
      {
        // Only the directory part of the setting is used. The file name in it is dropped.
        var path = Path.GetDirectoryName(Paths.Expand(Settings.Default.BaseMapsFileName));

        Trace.TraceInformation(
          "BaseMapLayer.LookForNewBaseMaps: Looking for new base maps in \"{0}\"", path);

        // The folder is created so that map sets can be dropped into it, even though none are
        // found on this run.
        if (!Directory.Exists(path))
          Directory.CreateDirectory(path);

        string[] configFiles = BaseMapIndex.GetMapSets(path);

        // With no map sets found, the index is left untouched.
        if (configFiles == null || configFiles.Length == 0)
          return;


        foreach (var configFile in configFiles)
        {
          // parse out the name from the path
          var name = BaseMapIndex.GetMapSetName(configFile);

          // deserialize the config file
          BaseMapConfig newConfig = Serializable<BaseMapConfig>.FromFile(configFile);

          // see if it's already in the index
          if (SingletonBase<BaseMapIndex>.Instance.Contains(newConfig.Name))
          {
            // this is a tweak, the old configs would not have an overview file
            // so upgrade any old configs to simply point to the twins
            BaseMapConfig existing =
              SingletonBase<BaseMapIndex>.Instance.BaseMaps.FirstOrDefault(x => x.Name == newConfig.Name);

            // An existing entry keeps its other settings. Only its directory and overview are
            // taken from the file on disk.
            existing.BaseDirectory = newConfig.BaseDirectory;
            existing.Overview = newConfig.Overview;
          }
          else
          {
            Trace.TraceInformation(
              "BaseMapLayer.LookForNewBaseMaps: Adding new base map \"{0}\"", configFile);

            // Default is set only when this add took the index from empty to one entry.
            SingletonBase<BaseMapIndex>.Instance.Add(newConfig);

            // if nothing is loaded, just load the first one
            // this should only happen on a first-run condition
            if (SingletonBase<BaseMapIndex>.Instance.BaseMaps.Count == 1)
              SingletonBase<BaseMapIndex>.Instance.Default = newConfig.Name;
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure stops the whole scan. Configs added before the failure stay in the index.
        Trace.TraceError("BaseMapLayer.LookForNewBaseMaps: Error loading basemaps in {0}:\r\n{1}",
          MethodBase.GetCurrentMethod().Name, ex);
      }
    }
    
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the base map config.
    /// </summary>
    /// <value>The base map config.</value>
    [ReadOnly(true)]
    [Category("Data")]
    [DisplayName("Configuration")]
    [Description("Base Map layer configuration")]
    public BaseMapConfig BaseMapConfig { get; set; }

    /// <summary>
    /// Gets or sets the Any
    /// </summary>
    /// This isn't a good solution, but it handles that basemap is a special case
    /// With this we can manage the basemaps outside of the normal layer system
    public override XmlElement Any
    {
      get
      {
        // A null config serializes to null, while a null element on set produces an empty config
        // rather than null.
        return BaseMapConfig?.ToElement();
          
      }
      set
      {
        BaseMapConfig = value == null ? new BaseMapConfig() : Serializable<BaseMapConfig>.FromElement(value);
      }
    }

    /// <summary>
    /// Gets the extents.
    /// </summary>
    /// <value>
    /// The extents.
    /// </value>
    public override Extents Extents
    {
      get
      {
        if (BaseMapConfig == null || StringHelper.IsNullOrEmpty(BaseMapConfig.Name))
          return Extents.Empty;
        // A manager exists only after Initialize has registered it, so until then the extents are
        // empty.
        return s_mapManager.ContainsKey(BaseMapConfig.Name) ?
          s_mapManager[BaseMapConfig.Name].Extents : Extents.Empty;
      }
    }

    /// <summary>
    /// Gets the map manager.
    /// </summary>
    /// <value>
    /// The map manager.
    /// </value>
    internal IMapManager MapManager
    {
      get
      {
        if (BaseMapConfig == null || StringHelper.IsNullOrEmpty(BaseMapConfig.Name))
          return null;
        return s_mapManager.ContainsKey(BaseMapConfig.Name) ?  s_mapManager[BaseMapConfig.Name] : null;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is read only.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
    /// </value>
    [ReadOnly(true)]
    [Category("State")]
    [Description("Is the layer read-only")]
    public override bool? IsReadOnly
    {
      // Always null, and the setter ignores whatever value it is given.
      get { return null; }

      set
      {
      }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public override void Initialize()
    {
      // The early returns below leave IsInitialized false, so a later call tries again.
      if (IsInitialized)
        return;

      if (BaseMapConfig == null)
      {
        Trace.TraceWarning("BaseMapLayer.Initialize: Base map configuration is null");
        return;
      }
      if (StringHelper.IsNullOrEmpty(BaseMapConfig.Name))
      {
        Trace.TraceWarning("BaseMapLayer.Initialize: Base map configuration name is null");
        return;
      }

      // Only the first layer with this name creates a manager. Later layers reuse it, and the next
      // line re-initializes it with their config.
      if (!s_mapManager.ContainsKey(BaseMapConfig.Name))
        s_mapManager.Add(BaseMapConfig.Name, ManagerFactory.Create("File"));

      var wasDirty = Map.IsDirty;
      MapManager.Initialize(BaseMapConfig, Map.Projection, Map.StyleManager);

      // Loading the base map is not counted as an unsaved change to the map.
      Map.IsDirty = wasDirty;

      //by calling base.Intialize() at the end it
      //is possible to still use this.IsInitialized
      //as a flag for when the function should run

      // call baseclass
      base.Initialize();
    }

    /// <summary>
    /// Gets the features in view.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns></returns>
    public override IEnumerable<IFeature> GetFeaturesInView(IRenderContext context)
    {
      List<IFeature> feats = new List<IFeature>();
      try
      {
        // Viewport resolution maps to 0, 1 or 2. For example, 30 gives 1, 75 gives 2, and 5 or 150
        // give 0.
        Int16 resolution = 0;
        if (context.Viewport.Resolution > 10 && context.Viewport.Resolution <= 50)
          resolution = 1;
        else if (context.Viewport.Resolution > 50 && context.Viewport.Resolution <= 100)
          resolution = 2;
        // Before Initialize there is no manager, so the call fails. The catch below then returns
        // an empty list.
        IEnumerable<SimpleFeature> features = MapManager.Query(context.Viewport.Extents, resolution);
        if (features.Count() == 0)
          return feats;
        var polys = features.Polygons();

        // we need to make sure the water poly is rendered in the right order
        // just rendering the first isn't good enough, it rendered wrong on zoom
        feats.AddRange(polys.Where(x => !x.IsWaterPoly()));
        // Water polygons go after the other polygons, so they come later in the draw order.
        feats.AddRange(polys.Where(x => x.IsWaterPoly()));
        
        // take the rest
        feats.AddRange(features.Lines());
        // The final order is non-water areas, water areas, lines, then points.
        feats.AddRange(features.Points());
      }
      catch (Exception ex)
      {
        Trace.TraceError("BaseMapLayer.GetFeaturesInView: Error\r\n{0}", ex);
      }

      return feats;
    }

    #endregion

    #region IHasElevation Members

    /// <summary>
    /// Takes the three vertices nearest the coordinate within a 1000 by 1000 envelope. If the
    /// nearest is under 100 away, its Z is returned; otherwise the Z values are averaged. For
    /// example, distances 150, 200 and 300 with Z values 10, 20 and 30 give 20.
    /// </summary>
    private double CalculateElevation(Coordinate coordinate)
    {
      // build an envelope around the point
      Extents extents = new Extents(coordinate, new SizeF(1000, 1000), "");

      // get the objects with elevation
      var objects = GetObjectsWithElevation(extents);

      if (objects.Count == 0)
        return Double.NaN;

      List<PStruct> points = new List<PStruct>();
      foreach (var o in objects)
        points.AddRange(o.Points.Select(x => new PStruct {point = x}));

      foreach (var po in points)
        po.Calc(coordinate.X, coordinate.Y);

      var pts = points.OrderBy(x => x.distance).Take(3);

      // This can still be empty when the objects found hold no vertices.
      if (pts.Count() == 0)
        return Double.NaN;

      var p = pts.ToArray()[0];

      // if the closest one is reaaaalllyyy close, then just
      // return it for accurracy
      if (p.distance < 100)
        return p.point.Z;
      
      // otherwise average it
      var avg = pts.Sum(x => x.point.Z) / pts.Count();

      return avg;
    }

    private class PStruct
    {
      public IPointD point;
      /// <summary>
      /// The distance is kept as a float, which is enough to rank vertices and to test the 100
      /// threshold.
      /// </summary>
      public float distance;
      public void Calc(double x, double y)
      {
        double dx = point.X - x, dy = point.Y - y;
        distance = (float)Math.Sqrt(dx*dx + dy*dy);
      }
    }

    /// <summary>
    /// Gets the elevation.
    /// </summary>
    /// <param name="coordinate">The point.</param>
    /// <returns>
    /// the elevation at the point, or NaN if none is available
    /// </returns>
    public double GetElevation(Coordinate coordinate)
    {
      try
      {
        // Elevation is switched off only by an explicit false. Any failure, including a null
        // config, returns NaN.
        if (BaseMapConfig.ShowElevationSpecified && !BaseMapConfig.ShowElevation)
          return Double.NaN;
        return CalculateElevation(coordinate);
      }
      catch
      {
        return Double.NaN;
      }
    }

    /// <summary>
    /// Gets the elevations.
    /// </summary>
    /// <param name="extents">The extents to find elevation points in.</param>
    /// <returns>
    /// A list of all points with an elevation in the provided extents
    /// </returns>
    public List<IPointD> GetElevations(Extents extents)
    {
      List<IPointD> points = new List<IPointD>();
      try
      {
        if (extents.IsNullOrEmpty())
        {
          Trace.TraceWarning("BaseMapLayer.GetElevations: extents is null");
          return points;
        }
        var features = GetObjectsWithElevation(extents);
        if (features == null)
        {
          Trace.TraceWarning("BaseMapLayer.GetElevations: no items in extents");
          return points;
        }

        foreach (var f in features)
          points.AddRange(f.Points.Where(p => p.Z != 0));

        // just incase the edges hit the basemap
        points.RemoveAll(p => !extents.Contains(p.X, p.Y));
      }
      catch (Exception ex)
      {
        Trace.TraceError("BaseMapLayer.GetElevations: Error:\r\n{0}", ex);
      }
      return points;
    }

    /// <summary>
    /// A feature is kept only if both its code and its feature type match an entry in the table.
    /// Point features with Z equal to 0 are dropped, while lines and areas pass whatever their Z
    /// values.
    /// </summary>
    public IList<SimpleFeature> GetObjectsWithElevation(Extents extents)
    {
      var items = this.MapManager.SelectItems(extents)
        // make sure we only get the types we're interested in
        .Where(x => this.items.FirstOrDefault(y => y.Code == x.Code && y.ObjectType == GetFeatureType(x)) != null);

      // make sure we only get the items with a Z value.  This only applies to
      // point features, all others will come through because they don't have Points 
      // collections

      var list = items.Cast<SimpleFeature>().ToList();
      
      // remove the points with no Z value
      list.RemoveAll(x => x.GetType() == typeof(PointFeature) && ((PointFeature)x).Location.Z == 0);
      
      return list;
    }

    private static FeatureType GetFeatureType(SimpleFeature feature)
    {
      if (feature is PointFeature)
        return FeatureType.Point;
      if (feature is PolygonFeature)
        return FeatureType.Area;
      if (feature is LineFeature)
        return FeatureType.Line;
      // Other feature types get the default value, so they pass only if a table entry has that
      // type.
      return default(FeatureType);
    }
    
    #endregion

    #region ISupportMenu Members

    /// <summary>
    /// Gets the menu.
    /// </summary>
    /// <value>The menu.</value>
    [Browsable(false)]
    public ContextMenuStrip ContextMenu
    {
      get
      {
        // always return a refresh menu and the first item which would be options
        if (m_menu == null)
        {
          // The menu is built once and cached for the life of the layer.
          m_menu = new BaseMapContextMenu();
          m_menu.Opening += Menu_Opening;
        }
        return m_menu;
      }
    }

    private void Menu_Opening(object sender, CancelEventArgs e)
    {
      // Each time the menu opens, everything after the first item is removed.
      var options = m_menu.Items[0];
      m_menu.Items.Clear();
      m_menu.Items.Add(options);
    }

    private void ToolStripItem_Click(object sender, EventArgs e)
    {
      var item = sender as ToolStripMenuItem;
      if (item == null)
        return;

      var feature = item.Tag as SimpleFeature;
      if (feature == null)
        return;

      // open a form that works in concert with the controller
      switch (feature)
      {
        case PointFeature p:
          new PointForm(p).ShowDialog();
          break;
        case PolygonFeature p:
          new PolygonForm(p).ShowDialog();
          break;
        case LineFeature feat:
          new LineForm(feat).ShowDialog();
          break;
      }
    }

    #region Local Classes

    private class LocalItemType
    {
      public Int16 Code { get; set; }
      public FeatureType ObjectType { get; set; }
    }

    #endregion

    #endregion

    #region ISupportInput Members

    /// <summary>
    /// Initializes the input.
    /// </summary>
    /// <param name="view">The view.</param>
    public void InitializeInput(IMapView view)
    {
      // The controller is taken from the view, replacing any controller set before.
      Controller = view.Controller;
    }

    /// <summary>
    /// Gets the active map view.
    /// </summary>
    /// <value>The map view.</value>
    [Browsable(false)]
    public IMapView MapView { get { return Controller.UIManager.Active<IMapForm>(); } }

    #endregion

    #region ISerialize Members

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseMapLayer"/> class.
    /// </summary>
    /// <param name="info">The info.</param>
    /// <param name="context">The context.</param>
    protected BaseMapLayer(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // The key must match the one written in GetObjectData.
      BaseMapConfig = (BaseMapConfig)info.GetValue("BaseMapConfig", typeof(BaseMapConfig));
    }

    /// <summary>
    /// Gets the object data.
    /// </summary>
    /// <param name="info">The info.</param>
    /// <param name="context">The context.</param>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // Written under the key that the deserializing constructor reads.
      info.AddValue("BaseMapConfig", BaseMapConfig);
    }

    #endregion

    #region IControlable Members

    /// <summary>
    /// Sets the controller.
    /// </summary>
    /// <param name="controller">The controller.</param>
    /// <returns></returns>
    /// <remarks>
    /// Signals the component that it is being served from a Controller
    /// </remarks>
    public bool SetController(IController controller)
    {
      Controller = controller;
      return true;
    }

    /// <summary>
    /// Gets and sets a reference to the controller
    /// </summary>
    [Browsable(false)]
    public IController Controller { get; internal set; }

    #endregion

    #region RefreshablePropertiesGridView Members

    /// <summary>
    /// Gets the properties.
    /// </summary>
    /// <value>The properties.</value>
    public ILayerControl Properties(ILayer layer)
    {
      // A disposed control is replaced rather than returned.
      if (m_baseMapControl == null || m_baseMapControl.IsDisposed)
      {
        m_baseMapControl = new BaseMapControl(layer as BaseMapLayer, Controller);
        // Closing clears the cache, so the next call builds a fresh control.
        m_baseMapControl.Closed += (x, y) => m_baseMapControl = null;
      }
      return m_baseMapControl;
    }

    [NonSerialized]
    private BaseMapContextMenu m_menu;

    [NonSerialized]
    private BaseMapControl m_baseMapControl;
    
    #endregion
  }
}
