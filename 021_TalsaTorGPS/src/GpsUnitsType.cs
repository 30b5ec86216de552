using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TalsaTor.GPS
{
  [Serializable]
  [GeneratedCode("System.Xml", "4.8.4084.0")]
  [DesignerCategory("code")]
  [XmlType(Namespace = "http://mapping.example/TalsaTor/GPSImport")]
  [XmlRoot(Namespace = "http://mapping.example/TalsaTor/GPSImport", IsNullable = true)]
  public class GpsUnitsType : INotifyPropertyChanged
  {
    private GpsUnitTypeCollection unitField;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    [XmlElement("Unit")]
    public GpsUnitTypeCollection Unit
    {
      get { return this.unitField; }
      set
      {
        this.unitField = value;
        this.RaisePropertyChanged("Unit");
      }
    }
  }
}
