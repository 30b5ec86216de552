/*
 * Named layer data whose content is carried as an XML element.
 */
using System.Xml;

namespace TalsaTor.Interfaces
{
  public interface ILayerData
  {
    string Name { get; }

    XmlElement Any { get; set; }
  }
}
