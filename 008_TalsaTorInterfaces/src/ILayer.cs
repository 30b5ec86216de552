using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using TalsaTor.Geographic;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Layer, contains the ability for read-write in a specific format, most importantly
  /// it provides the TalsaTor.Interfaces.IMapItem(s), that cantain the data.
  /// </summary>
  public interface ILayer : IMetaData, IHistory, IIDBase, ICloneable, IDisposable, IEquatable<ILayer>, INotifyPropertyChanged
  {
    /// <summary>
    /// LayerChanged and DataChanged are separate events.
    /// </summary>
    event EventHandler<LayerEventArgs> LayerChanged;
    event EventHandler<LayerEventArgs> DataChanged;

    /// <summary>
    /// Metadata for the layer.
    /// </summary>
    [Browsable(false)]
    IMetaData MetaData { get; }

    /// <summary>
    /// The container holding this layer.
    /// </summary>
    ILayerContainer Parent { get; }

    /// <summary>
    /// The MapContainer (ex., which MapForm) this layer should delegate to.
    /// </summary>
    IMap Map { get; set; }

    /// <summary>
    /// Field collection, containing any data that the user may want to use for joins and such.
    /// </summary>
    IFieldCollection Fields { get; set; }

    /// <summary>
    /// Gets if this layer should be shown in the GUI.
    /// </summary>
    /// <value>
    ///   <c>true</c> if show in GUI; otherwise, <c>false</c>.
    /// </value>
    bool ShowInGUI { get; }

    /// <summary>
    /// Whether the layer's properties are shown.
    /// </summary>
    bool ShowProperties { get; }

    Icon Icon { get; }

    /// <summary>
    /// Geometry type in it's own format, shapefile=polygon (PointType, LineStringType, GeomotryCollectionType, Shapefile Geometry Types).
    /// </summary>
    string Type { get; set; }

    /// <summary>
    /// Gets the type of the display.
    /// </summary>
    string TypeDisplayName { get; }

    /// <summary>
    /// Indicates that this layer is based on a template xml file. Template xml files are database design, standard collections of layers.
    /// </summary>
    bool FromTemplate { get; }

    /// <summary>
    /// Indicates that this layer is the (or a) current edit layer, there must be at least 1, may be one for each feature type for the database,
    /// basically your most recently modified data layer of X type of layer (line, shape, symbol, etc).
    /// </summary>
    bool IsActive { get; set; }

    /// <summary>
    /// Visibility of the layer.
    /// </summary>
    bool Visible { get; set; }

    /// <summary>
    /// Nullable, so a null value can stand for an unknown read-only state.
    /// </summary>
    bool? IsReadOnly { get; }
    /// <summary>
    /// Use this to extend layer inteface by storing extra data.
    /// </summary>
    object Tag { get; set; }

    /// <summary>
    /// Gets the extents of the layer.
    /// </summary>
    Extents Extents { get; }

    // Not all layer types INeedMetadata. Need to allow for extra functionality as needed on per layer basis.
    XmlElement Any { get; set; }

    /// <summary>
    /// Whether the layer is persisted.
    /// </summary>
    bool Persist { get; }

    /// <summary>
    /// Transparency value of the layer.
    /// </summary>
    short Alpha { get; set; }

    /// <summary>
    /// Position of the layer.
    /// </summary>
    int Index { get; }

    string Group { get; }

    bool IsInitialized { get; }

    /// <summary>
    /// Visibility range for the layer.
    /// </summary>
    double MinVisible { get; }
    double MaxVisible { get; }

    /// <summary>
    /// Pair Initialize with Terminate; IsInitialized reports which state the layer is in.
    /// </summary>
    void Initialize();

    void Terminate();

    /// <summary>
    /// Clones this layer.
    /// </summary>
    /// <remarks>
    /// Clones all data, excluding the Name, ID and Map.
    /// </remarks>
    ILayer Clone();

    /// <summary>
    /// Position of this layer; Next and Previous give its neighbours.
    /// </summary>
    int IndexOf();

    ILayer Next();

    ILayer Previous();

    /// <summary>
    /// Gets the features in view (provided by the <see cref="IRenderContext" /> extents).
    /// </summary>
    IEnumerable<IFeature> GetFeaturesInView(IRenderContext viewport);
  }
}
