/*
 * A named user field whose data is held in an XML element hidden from property grids.
 */
using System.ComponentModel;
using System.Xml;

namespace TalsaTor.Interfaces
{
  public interface IField
  {
    [Category("Data"), Description("Field name")]
    string Name { get; set; }

    [Browsable(false)]
    XmlElement Any { get; set; }
  }
}
