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
  public class GpsUnitType : INotifyPropertyChanged
  {
    private string nameField;
    private string idField;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    [XmlAttribute]
    public string Name
    {
      get { return this.nameField; }
      set
      {
        this.nameField = value;
        this.RaisePropertyChanged("Name");
      }
    }

    [XmlAttribute]
    public string ID
    {
      get { return this.idField; }
      set
      {
        this.idField = value;
        this.RaisePropertyChanged("ID");
      }
    }
  }
}
