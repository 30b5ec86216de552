/*
 * A list of GPSProfile objects serialized in the GPSProfile namespace. Profiles uses it for its
 * repeated Profile elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace TalsaTor.GPS
{
  [Serializable]
  [XmlType(Namespace = "http://mapping.example/TalsaTor/GPSProfile")]
  public class GPSProfileCollection : List<GPSProfile>
  {

  }
}
