/*
 * A list of GpsUnitType that holds the Unit items of GpsImportSettings.Units and GpsUnitsType.Unit
 * in the GPSImport namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalsaTor.GPS
{
  [Serializable]
  [XmlType(Namespace = "http://mapping.example/TalsaTor/GPSImport")]
  public class GpsUnitTypeCollection : List<GpsUnitType>
  {
  }
}
