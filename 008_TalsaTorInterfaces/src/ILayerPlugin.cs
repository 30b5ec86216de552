using System;
using System.Drawing;
using System.Xml;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Consumers of the public API use this interface to create new layers.
  /// Avaialble layer creators are used in the UI to create the default layers.
  /// </summary>
  public interface ILayerPlugin : IIDBase
  {
    /// <summary>
    /// Redeclares ID and Name as read-only over IIDBase.
    /// </summary>
    Guid ID { get; }

    string Name { get; }

    string Description { get; }

    Icon Icon { get; }

    // Create the layer.
    ILayer CreateLayer();

    // Create with Xml from IPlugin, used by RTK to create layers for IPlugins.
    ILayer CreateLayer(XmlElement any);

    /// <summary>
    /// The layer type this plugin creates.
    /// </summary>
    string CreatesType { get; }

    /// <summary>
    /// An optional position; null when no position is given.
    /// </summary>
    int? Index { get; }

  }

}
