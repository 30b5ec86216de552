using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TalsaTor.GPS
{
  [Serializable]
  [GeneratedCode("System.Xml", "4.8.4084.0")]
  [DesignerCategory("code")]
  [XmlType(Namespace = "http://mapping.example/TalsaTor/GPSProfile")]
  [XmlRoot(Namespace = "http://mapping.example/TalsaTor/GPSProfile", IsNullable = true)]
  public class Profiles : INotifyPropertyChanged
  {
    private GPSProfileCollection profileField;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    [XmlElement("Profile")]
    public GPSProfileCollection Profile
    {
      get { return this.profileField; }
      set
      {
        this.profileField = value;
        this.RaisePropertyChanged("Profile");
      }
    }
  }
}
