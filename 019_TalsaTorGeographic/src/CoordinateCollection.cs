using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Geographic
{
  /// <summary>
  /// A generic collection object used to store a set of coordinates
  /// </summary>
  [Serializable()]
  [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Geographic")]
  public class CoordinateCollection : System.Collections.Generic.List<Coordinate>
  {
    /// <summary>
    /// Raised when a point is added to the collection.
    /// </summary>
    [field: NonSerialized()]
    public event EventHandler<CoordinateEventArgs> PointAdded;
    /// <summary>
    /// Raised when a point is removed from the collection
    /// </summary>
    [field: NonSerialized()]
    public event EventHandler<CoordinateEventArgs> PointRemoved;
    /// <summary>
    /// Provides an event that is raised any time the collection is modified. This includes adding or removing points.
    /// The Points event occurs in addition to this event.
    /// </summary>
    [field: NonSerialized()]
    public event EventHandler CollectionChanged;
    /// <summary>
    /// This method provides a lazy point raise method to raise the event and ensures that no error occurs
    /// if the event is not subscribed too.
    /// </summary>
    /// <param name="coordinate"></param>
    protected void RaisePointAdded(Coordinate coordinate)
    {
      // The delegate is read twice, so a handler removed on another thread between the check and
      // the call could leave a null invocation.
      if (PointAdded != null)
        PointAdded(this, new CoordinateEventArgs(coordinate));
    }
    /// <summary>
    /// This method provides a lazy collection raise method to raise the event and ensures that no error occurs
    /// if the event is not subscribed too.
    /// </summary>
    /// <param name="coordinate"></param>
    protected void RaisePointRemoved(Coordinate coordinate)
    {
      if (PointRemoved != null)
        PointRemoved(this, new CoordinateEventArgs(coordinate));
    }
    /// <summary>
    /// This method provides a lazy collection raise method to raise the event and ensures that no error occurs
    /// if the event is not subscribed too.
    /// </summary>
    protected void RaiseCollectionChanged()
    {
      if (CollectionChanged != null)
        CollectionChanged(this, EventArgs.Empty);
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="CoordinateCollection"/> class.
    /// </summary>
    public CoordinateCollection() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="CoordinateCollection"/> class.
    /// </summary>
    /// <param name="capacity">The initial capacity to allocate for points.</param>
    public CoordinateCollection(int capacity)
      : base(capacity) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="CoordinateCollection"/> class.
    /// </summary>
    /// <param name="collection">A collection of points to initialize the collection with.</param>
    public CoordinateCollection(IEnumerable<Coordinate> collection)
      : base(collection) { }
    /// <summary>
    /// Helper property to retrieve an array of PointDType
    /// </summary>
    /// <returns></returns>
    public PointDType[] Points
    { get { return ConvertAll(x => new PointDType(x.X, x.Y, 0)).ToArray(); } }
    /// <summary>
    /// An array of X values
    /// </summary>
    public double[] X
    { get { return this.ConvertAll(x => x.X).ToArray(); } }
    /// <summary>
    /// An array of Y coordinates
    /// </summary>
    public double[] Y
    { get { return this.ConvertAll(x => x.Y).ToArray(); } }
    /// <summary>
    /// An array of Z coordinates
    /// </summary>
    public double[] Z
    { get { return this.ConvertAll(x => x.Z).ToArray(); } }
    /// <summary>
    /// Adds a point to the collection
    /// </summary>
    /// <param name="point"></param>
    public CoordinateCollection AddPoint(Coordinate point)
    {
      // Returns the collection so that calls can be chained.
      Add(point);
      return this;
    }
    /// <summary>
    /// Adds a coordinate to the collection.
    /// </summary>
    /// <param name="coordinate"></param>
    public new void Add(Coordinate coordinate)
    {
      // The point is stored before the events fire, so handlers already see it in the collection.
      base.Add(coordinate);
      RaisePointAdded(coordinate);
      RaiseCollectionChanged();
    }

    /// <summary>
    /// Removes the coordinate from the collection.
    /// </summary>
    /// <param name="coordinate"></param>
    /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
    public new bool Remove(Coordinate coordinate)
    {
      // Nothing is raised when the coordinate was not found, so listeners only hear of real
      // removals.
      if (base.Remove(coordinate) == false)
        return false;
      RaisePointRemoved(coordinate);
      RaiseCollectionChanged();
      return true;
    }
    /// <summary>
    /// Adds a range of points to the collection.
    /// </summary>
    /// <param name="coordinates"></param>
    public new void AddRange(IEnumerable<Coordinate> coordinates)
    {
      // A null range is ignored instead of throwing; only CollectionChanged is raised, never
      // PointAdded for each item.
      if (coordinates == null) return;
      base.AddRange(coordinates);
      RaiseCollectionChanged();
    }
    /// <summary>
    /// Removes a range of coordinates from the collection
    /// </summary>
    /// <param name="index"></param>
    /// <param name="count"></param>
    public new void RemoveRange(int index, int count)
    {
      // Only CollectionChanged is raised; handlers of PointRemoved are not told which coordinates
      // left.
      base.RemoveRange(index, count);
      RaiseCollectionChanged();
    }
    /// <summary>
    /// Removes a coordinate at a particular index from the collection.
    /// </summary>
    /// <param name="index"></param>
    public new void RemoveAt(int index)
    {
      // The coordinate is read before removal so it can still be passed to PointRemoved.
      var coordinate = base[index];
      base.RemoveAt(index);
      RaisePointRemoved(coordinate);
      RaiseCollectionChanged();
    }

    /// <summary>
    /// Removes all items that match a certain criteria from the collection
    /// </summary>
    /// <param name="match">The match statement (Func{Coordinate,bool}</param>
    /// <returns></returns>
    public new int RemoveAll(Predicate<Coordinate> match)
    {
      // A null predicate is ignored instead of throwing, and the event fires only when something
      // was removed.
      if (match == null) return 0;
      var count = base.RemoveAll(match);
      if (count > 0) RaiseCollectionChanged();
      return count;
    }

    /// <summary>
    /// Clears the points collection
    /// </summary>
    public new void Clear()
    {
      // The event fires before the items are removed, so handlers still see the old contents; an
      // empty collection raises nothing.
      if (this.Count > 0) RaiseCollectionChanged();
      base.Clear();
    }
    /// <summary>
    /// Inserts a coordinate at a specific index
    /// </summary>
    /// <param name="index"></param>
    /// <param name="coordinate"></param>
    public new void Insert(int index, Coordinate coordinate)
    {
      base.Insert(index, coordinate);
      RaisePointAdded(coordinate);
      RaiseCollectionChanged();
    }
    /// <summary>
    /// Inserts a range of coordinates at a given index
    /// </summary>
    /// <param name="index"></param>
    /// <param name="collection"></param>
    public new void InsertRange(int index, IEnumerable<Coordinate> collection)
    {
      // A null range is ignored; only CollectionChanged is raised for the inserted items.
      if (collection == null) return;
      base.InsertRange(index, collection);
      RaiseCollectionChanged();
    }

    /// <summary>
    /// Moves a coordinate at a specified index to a new coordinate position
    /// </summary>
    /// <param name="index"></param>
    /// <param name="position"></param>
    public void MoveAt(int index, Coordinate position)
    {
      // The assert reports a negative index in debug traces, and the check after it still returns
      // quietly when assertions do not stop execution.
      Trace.Assert(index >= 0);
      if (index < 0) return;
      if (Count <= index)
      {
        Trace.TraceWarning("Coordinates are null when trying to move index {0}", index);
        return;
      }

      // Updates the stored coordinate in place, leaving Z and every other member of it unchanged.
      this[index].X = position.X;
      this[index].Y = position.Y;
      RaiseCollectionChanged();
    }
    /// <summary>
    /// Offsets a coordinate
    /// </summary>
    /// <param name="index"></param>
    /// <param name="point"></param>
    public void OffsetAt(int index, PointDType point)
    {
      Trace.Assert(index >= 0);
      if (index < 0) return;
      if (Count <= index)
      {
        Trace.TraceWarning("Coordinates are null when trying to move index {0}", index);
        return;
      }

      // Adds the offset to X and Y only; the Z of the offset point is ignored.
      this[index].X += point.X;
      this[index].Y += point.Y;
      RaiseCollectionChanged();
    }
    /// <summary>
    /// Offsets all coordinates by the amounts supplied
    /// </summary>
    public void Offset(double x, double y, double z = 0)
    {
      // Changes every coordinate in place but raises CollectionChanged only once, even when the
      // collection is empty.
      foreach (var coordinate in this)
      {
        coordinate.X += x;
        coordinate.Y += y;
        coordinate.Z += z;
      }
      RaiseCollectionChanged();
    }
    /// <summary>
    /// Moves a point within the collection from its existing position to a new position.
    /// </summary>
    /// <param name="point"></param>
    /// <param name="position"></param>
    public void Move(Coordinate point, Coordinate position)
    { MoveAt(IndexOf(point), position); }

    /// <summary>
    /// Provides the collection as a single string.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // Coordinates are joined with no separator, so the result depends on how each Coordinate
      // formats itself.
      var builder = new StringBuilder();
      foreach (var coordinate in this)
        builder.Append(coordinate.ToString());
      return builder.ToString();
    }

    /// <summary>
    /// Serializes the collection object and returns a string that is the xml element of the collection
    /// </summary>
    /// <returns></returns>
    public virtual string ToXml()
    {
      // These namespaces are never passed to the serializer, so the output does not depend on
      // them.
      var ns = new XmlSerializerNamespaces();
      ns.Add("tng", "http://PrideLix.ca/TalsaTor/Geographic");
      ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
      return (Serializer.Serialize(this));
    }
    /// <summary>
    /// deserializes a given XML string and returns a point collection.
    /// </summary>
    /// <param name="xmlString"></param>
    /// <returns></returns>
    public static CoordinateCollection FromXml(string xmlString)
    {
      // A null or empty string gives an empty collection instead of an error.
      return (string.IsNullOrEmpty(xmlString) ?
        new CoordinateCollection() :
        Serializer.Deserialize<CoordinateCollection>(xmlString));
    }

    /// <summary>
    /// Reads only the first gml:coordinates element, with tuples split on single spaces and each
    /// tuple given as "longitude,latitude".
    /// </summary>
    public static CoordinateCollection FromGml(string gmlString)
    {
      var coordinates = new CoordinateCollection();
      // If the opening tag is missing, IndexOf returns -1 and the start becomes the tag length
      // minus one, so the substring takes the wrong text or throws.
      int gmlStart = gmlString.IndexOf("<gml:coordinates>") + "<gml:coordinates>".Length;
      int gmlEnd = gmlString.IndexOf("</gml:coordinates>");

      string coordString = gmlString.Substring(gmlStart, gmlEnd - gmlStart);
      var coordSplit = coordString.Split(' ');
      foreach (var coord in coordSplit)
      {
        var point = coord.Split(',');
        // The pair is swapped to "latitude longitude" before parsing; "-75.7,45.4" is parsed as
        // "45.4 -75.7".
        var geo = GeographicCoordinate.Parse(point[1] + " " + point[0]);
        coordinates.Add(new Coordinate(geo));
      }

      return coordinates;
    }

    public string ToGml()
    {
      var builder = new StringBuilder();
      builder.Append("<gml:coordinates>");
      // Each pair is written longitude first followed by a space, the reverse of the order handed
      // to Parse in FromGml.
      foreach (Coordinate coordinate in this)
      {
        var geoCoord = new GeographicCoordinate(coordinate);
        builder.AppendFormat(CultureInfo.InvariantCulture, "{0},{1} ", geoCoord.Longitude, geoCoord.Latitude);
      }
      // Removes the trailing space after the last pair; an empty collection has none to remove.
      if (Count > 0)
        builder.Remove(builder.Length - 1, 1);
      builder.Append("</gml:coordinates>");
      return builder.ToString();
    }
  }
}
