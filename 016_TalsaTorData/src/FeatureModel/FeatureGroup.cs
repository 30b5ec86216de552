using PrideLix.Utility.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.Interfaces;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
  [System.Serializable]
  [System.Xml.Serialization.XmlInclude(typeof(TrackFeature))]
  [System.Xml.Serialization.XmlInclude(typeof(RouteFeature))]
  [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
  [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class FeatureGroup : Feature, ICloneable, IFeatureContainer, IMetaData, IHistory, IIDBase, IHasStyle
  {
    private FeatureCollection collectionField;

    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public FeatureCollection Collection
    {
      get => this.collectionField;
      set
      {
        this.collectionField = value;
        this.RaisePropertyChanged("Collection");
      }
    }

    // constructor
    public FeatureGroup() => Collection = new FeatureCollection();

    // copy
    public FeatureGroup(FeatureGroup features)
      : base(features) => Collection = new FeatureCollection(features.Collection);

    // copy names
    public FeatureGroup(string name)
      : this() { Name = name; }

    // copy from enumeration
    public FeatureGroup(IEnumerable<Feature> features)
      : this() => Collection.AddRange(features);

    // copy creation
    public FeatureGroup(string name, GeometryModel.Geometry geometry, Style style)
      : base(name, geometry, style) => Collection = new FeatureCollection();


    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    IStyle IHasStyle.Style { get => this.Style; set => this.Style = value as Style; }

    /// <summary>
    /// Uses the collection to get the extents of all items in the list
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public override Extents Extents
    {
      get
      {
        lock (Collection)
          return Extents.Union(Collection?.Extents, Geometry?.Envelope);
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public override string SRS
    {
      get
      {
        lock (Collection)
          return Collection?.SRS;
      }
    }



    /// <summary>
    /// Indicates the group can be shown as a folder
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public bool Folder
    { get => this.Fields.Get(true, "Folder"); set => this.Fields.Set(value, "Folder"); }

    /// <summary>
    /// Locks the group - prevents child objects from being edited
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public bool Locked
    { get => this.Fields.Get(false, "Locked"); set => this.Fields.Set(value, "Locked"); }

    #region IFeatureContainer
    /// <summary>
    /// Adds another feature to this container
    /// </summary>
    /// <param name="feature">The object to add to the array</param>
    public virtual void Add(Feature feature)
    {
      if (Collection == null)
        return;

      lock (Collection) { Collection.Add(feature); }

    }
    /// <summary>
    /// Adds other features to this container
    /// </summary>
    /// <param name="collection">The objects to add to the array</param>
    public virtual void AddRange(IEnumerable<Feature> collection)
    {
      if (Collection == null)
        return;

      lock (Collection) { Collection.AddRange(collection); }
    }
    /// <summary>
    /// Removes a spatial element from this one
    /// </summary>
    public virtual bool Remove(Feature feature)
    {
      if (Collection == null)
        return false;

      lock (Collection) { return Collection.Remove(feature); }
    }

    /// <summary>
    /// Tests to see if a feature is in the collection
    /// </summary>
    /// <param name="feature">The feature</param>
    /// <param name="recursion">Recurse</param>
    /// <returns>True if exists</returns>
    public virtual bool Contains(Feature feature, bool recursion = false)
    {
      if (Collection == null)
        return false;

      lock (Collection) { return Collection.Contains(feature, recursion); }
    }


    /// <summary>
    /// Calls indexOf on the collection
    /// </summary>
    public virtual int IndexOf(Feature feature)
    {
      if (Collection == null)
        return -1;

      lock (Collection) { return Collection.IndexOf(feature); }
    }

    public virtual void Insert(int index, Feature feature)
    {
      if (Collection == null)
        return;

      lock (Collection) { Collection.Insert(index, feature); }
    }
    public virtual void Clear()
    {
      if (Collection == null)
        return;

      lock (Collection) { Collection.Clear(); }
    }
    public override void Project(IProjection projection)
    {
      base.Project(projection);

      if (this.Collection?.SRS == projection.SRS)
        return;

      if (Collection == null)
        return;

      lock (Collection)
      {
        this.Collection?.ForEach(x => x.Project(projection));
      }
    }

    public override bool Hit(IPointD point, double threshold)
    {
      if (Collection == null)
        return false;

      lock (Collection) { return Collection.Any(x => x.Hit(point, threshold)); }
    }
    #endregion

    public IEnumerable<T> OfType<T>()
    {
      if (Collection == null)
        return Enumerable.Empty<T>();

      lock (Collection) { return Collection.OfType<T>(); }
    }
    public void ForEach(Action<Feature> action)
    {
      if (Collection == null)
        return;

      lock (Collection) { Collection.ForEach(action); }
    }

    public void ForEach(Action<IFeature> action)
    {
      if (Collection == null)
        return;

      lock (Collection) { Collection.ForEach(action); }
    }


    protected override Feature OnPreSerialize()
    {
      if (Collection != null)
        lock (Collection) { Collection?.ForEach(f => f.Preserialize()); }

      if (Collection != null && Collection.Count == 0)
        this.Collection = null;

      var result = base.OnPreSerialize();

      return result;
    }

    protected override Feature OnPostDeserialize()
    {
      // fixed for poorly formed XML file
      if (Collection == null)
        Collection = new FeatureCollection();

      lock (Collection) { Collection.ForEach(f => f.PostDeserialize()); }

      var result = base.OnPostDeserialize();

      return result;
    }

    protected override void OnPostSerialize()
    {
      if (Collection == null)
        Collection = new FeatureCollection();

      lock (Collection) { Collection.ForEach(f => f.PostSerialize()); }

      base.OnPostSerialize();
    }


    // method for clone
    public FeatureGroup Clone() => new FeatureGroup(this);

    object ICloneable.Clone() => new FeatureGroup(this);



    public IReadOnlyCollection<IFeature> Features
    {
      get
      {
        lock (Collection)
          return new List<IFeature>(Collection);
      }
    }

    IFeature IFeatureContainer.this[int i]
    {
      get
      {
        lock (Collection)
          return Collection[i];
      }
    }

    public int Count
    {
      get
      {
        lock (Collection)
          return Collection.Count;
      }
    }

    public void Add(IFeature feature) => Add(feature as Feature);
    public void AddRange(IEnumerable<IFeature> features) => AddRange(features.Select(x => x as Feature));
    public bool Remove(IFeature feature) => Remove(feature as Feature);
    public bool Contains(IFeature feature, bool all = false) => Contains(feature as Feature, all);
    public int IndexOf(IFeature feature) => IndexOf(feature as Feature);
    public void Insert(int index, IFeature feature) => Insert(index, feature as Feature);

    public IFeature Find(Predicate<IFeature> predicate)
    {
      if (Collection == null)
        return null;

      lock (Collection) { return Collection.Search(predicate).FirstOrDefault(); }
    }

    public List<IFeature> Search(Predicate<IFeature> predicate)
    {
      if (Collection == null)
        return new List<IFeature>();

      lock (Collection) { return Collection.Search(predicate); }
    }
  }
}
