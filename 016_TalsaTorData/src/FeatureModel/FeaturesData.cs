/*
 * A features document holds a FeatureCollection, a shared StyleGroup, a FieldCollection and
 * metadata, and is read and written as XML through the Serializable<FeaturesData> base or read
 * from a binary-formatter file. Its serialization hooks prepare the metadata and then run each
 * feature's internal hooks and the styles' hooks. As with a single feature, an empty Fields is set
 * to null before writing and restored afterwards. Extents is computed from the collection on
 * demand and cached until Add or AddRange clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
  /// <summary>
  /// A features document: the features, their shared styles and fields, and metadata. Reference,
  /// when set, names a binary file that holds the data instead.
  /// </summary>
  [Serializable]
  [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = false)]
  [DesignerCategory("code")]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class FeaturesData : Serializable<FeaturesData>, IMetaData, INotifyPropertyChanged
  {
    /// <summary>
    /// The extents cache is kept out of binary serialization; after a load it is recomputed on
    /// first read.
    /// </summary>
    [NonSerialized] private Extents m_extents;

    public FeaturesData()
    {
      ID = Guid.NewGuid();
      Collection = new FeatureCollection();
      Styles = new StyleGroup();
      Fields = new FieldCollection();
    }

    /// <summary>
    /// A null collection gives an empty one, so Collection is never null after construction.
    /// </summary>
    public FeaturesData(FeatureCollection features) : this() => Collection = features ?? new FeatureCollection();

    [XmlArrayItem(IsNullable = false)]
    public FeatureCollection Collection { get; set; }

    public StyleGroup Styles { get; set; }

    [XmlArrayItem(IsNullable = false, Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public FieldCollection Fields { get; set; }

    [XmlAttribute] public string Reference { get; set; }
    [XmlAttribute] public Guid ID { get; set; }
    [XmlAttribute] public string Name { get; set; }
    [XmlAttribute] public string Description { get; set; }
    [XmlAttribute] public string Source { get; set; }
    [XmlAttribute] public string Version { get; set; }
    [XmlAttribute] public DateTime Created { get; set; }
    [XmlIgnore] public bool CreatedSpecified { get; set; }
    [XmlAttribute] public string CreatedBy { get; set; }
    [XmlAttribute] public DateTime Modified { get; set; }
    [XmlIgnore] public bool ModifiedSpecified { get; set; }
    [XmlAttribute] public string ModifiedBy { get; set; }
    [XmlIgnore] public bool IsDirty { get; set; }

    /// <summary>Extents of the features, kept until set to null or cleared</summary>
    [XmlIgnore]
    public Extents Extents
    {
      // The cache is refilled whenever it is null or empty. Changes made straight to Collection do
      // not clear it; set Extents to null to force a recount.
      get => m_extents.IsNullOrEmpty() ? (m_extents = Collection.Extents) : m_extents;
      set => m_extents = value;
    }

    public void Add(Feature feature)
    {
      Collection.Add(feature);
      // The cached extents no longer cover the new feature, so the cache is cleared for the next
      // read to recompute.
      m_extents = null;
    }

    public void AddRange(IEnumerable<Feature> features)
    {
      Collection.AddRange(features);
      m_extents = null;
    }

    public bool Contains(IFeature feature, bool recursion = false) => Collection.Contains(feature, recursion);

    public void ForEach(Action<Feature> action) => Collection.ForEach(action);

    /// <summary>Reads data saved with the binary formatter</summary>
    public static FeaturesData FromBinaryFile(string path)
    {
      // The binary formatter does not run the XML hooks, so OnPostDeserialize is called here to
      // fill null members and run the feature and style hooks.
      using (var stream = File.OpenRead(path))
        return ((FeaturesData)new BinaryFormatter().Deserialize(stream)).OnPostDeserialize();
    }

    protected override XmlSerializerNamespaces Namespaces
    {
      get
      {
        var ns = new XmlSerializerNamespaces();
        ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
        ns.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
        ns.Add("tng", "http://PrideLix.ca/TalsaTor/Data/Geometry");
        ns.Add("tns", "http://PrideLix.ca/TalsaTor/Data/Style");
        return ns;
      }
    }

    protected override FeaturesData OnPreSerialize()
    {
      this.PreSerializeMetaData();
      // Each feature gets its own pre-serialize hook, including its Fields nulling, before the
      // document is written.
      Collection.ForEach(f => f.Preserialize());
      Styles?.PreSerialize();
      // Same as for a feature: no empty Fields element is written, and OnPostSerialize puts the
      // collection back.
      if (Fields != null && Fields.Count == 0) Fields = null;
      return base.OnPreSerialize();
    }

    protected override void OnPostSerialize()
    {
      Collection.ForEach(f => f.PostSerialize());
      Styles?.PostSerialize();
      if (Fields == null) Fields = new FieldCollection();
      base.OnPostSerialize();
    }

    protected override FeaturesData OnPostDeserialize()
    {
      // Null members are filled before the loops below, so neither the feature loop nor
      // Styles.PostDeserialize meets a null.
      if (Collection == null) Collection = new FeatureCollection();
      if (Styles == null) Styles = new StyleGroup();
      if (Fields == null) Fields = new FieldCollection();
      Collection.ForEach(f => f.PostDeserialize());
      Styles.PostDeserialize();
      return base.OnPostDeserialize();
    }

    /// <summary>
    /// The backing field is kept out of binary serialization, so subscribers are not written with
    /// the document.
    /// </summary>
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;
  }
}
