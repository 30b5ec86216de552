using PrideLix.Utility;
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  public class TrackFeature : FeatureGroup, System.ICloneable, IHasStyle
  {
    public TrackFeature() { }

    // copy
    public TrackFeature(TrackFeature trackFeature)
      : base( trackFeature.Name )
            => this.AddRange(trackFeature.Routes);

    // copy by name
    public TrackFeature(string name) : base(name)
    {
    }
    //copy by list
    public TrackFeature(IEnumerable<RouteFeature> routes)
        => Collection.AddRange(routes);

    /// <summary>
    /// A convenience get that retrieves all the route collections
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.ReadOnly(true)]
    public IReadOnlyList<RouteFeature> Routes
    {
      get
      {
        lock (Collection)
          return Collection.OfType<RouteFeature>().ToList();
      }
    }

    /// <summary>
    /// Gets the last route in the collection
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public RouteFeature Last => Routes.LastOrDefault();

    /// <summary>
    /// Gets the first route in the collection
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public RouteFeature First => Routes.FirstOrDefault();

    /// <summary>
    /// Combines the coordinate set into a single list
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public override IReadOnlyList<IPointD> Points => this.Routes.Aggregate(new List<IPointD>(), (a, e) => { a.AddRange(e.Points); return a; });


    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    IStyle IHasStyle.Style { get => this.Style; set => this.Style = value as Style; }

    #region methods
    public TrackFeature Clone() => new TrackFeature(this);
    object System.ICloneable.Clone() => Clone();

    #endregion
    #region overriden methods
    /// <summary>
    /// Overrides the default to only allow routes to be added to the group
    /// </summary>
    /// <param name="feature"></param>
    public override void Add(Feature feature)
    {
      if (feature == null)
        return;

      if (feature is RouteFeature rt)
      {
        Add(rt);
      }
      else if (feature is WaypointFeature wpt)
      {
        if (Count == 0)
          base.Add(new RouteFeature("Segment 0"));

        Last.Add(wpt);
      }
    }

    /// <summary>
    /// Overrides the default to only allow routes to be added to the group
    /// </summary>
    /// <param name="collection">Anything but routes are ignored</param>
    public override void AddRange(IEnumerable<Feature> collection)
    {
      if (collection.All(x => x is RouteFeature) == false)
        return;

      base.AddRange(collection);
    }

    #endregion
    /// <summary>
    /// Adds a list of routes to this track
    /// </summary>
    /// <param name="features">List of routes</param>
    /// <returns>Self</returns>
    public TrackFeature AddRange(IEnumerable<RouteFeature> features)
    {
      if (features == null || features.Count() == 0)
        return this;

      base.AddRange(features.Cast<Feature>());

      return this;
    }
    /// <summary>
    /// Adds a route to the collection
    /// </summary>
    public TrackFeature Add(RouteFeature route)
    {
      base.Add(route);
      return this;
    }
  }
}
