using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using TalsaTor.GPS.Forms;
using PrideLix.Utility;

namespace TalsaTor.GPS
{
  [Serializable]
  [GeneratedCode("System.Xml", "4.8.4084.0")]
  [DesignerCategory("code")]
  [XmlType(AnonymousType = true, Namespace = "http://mapping.example/TalsaTor/GPSImport")]
  [XmlRoot(Namespace = "http://mapping.example/TalsaTor/GPSImport", IsNullable = false)]
  public class GpsImportSettings : Serializable<GpsImportSettings>, INotifyPropertyChanged
  {
    private ItemFilterType itemFilterField;
    private TypeFilterType typeFilterField;
    private DestinationFilterType destinationFilterField;
    private TimePeriodType lastTimePeriodField;
    private DateTime? sinceTimeField;
    private string newLayerNameField;
    private string existingLayerNameField;
    private GpsUnitTypeCollection unitsField;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    public ItemFilterType ItemFilter
    {
      get { return this.itemFilterField; }
      set
      {
        this.itemFilterField = value;
        this.RaisePropertyChanged("ItemFilter");
      }
    }

    public TypeFilterType TypeFilter
    {
      get { return this.typeFilterField; }
      set
      {
        this.typeFilterField = value;
        this.RaisePropertyChanged("TypeFilter");
      }
    }

    public DestinationFilterType DestinationFilter
    {
      get { return this.destinationFilterField; }
      set
      {
        this.destinationFilterField = value;
        this.RaisePropertyChanged("DestinationFilter");
      }
    }

    public TimePeriodType LastTimePeriod
    {
      get { return this.lastTimePeriodField; }
      set
      {
        this.lastTimePeriodField = value;
        this.RaisePropertyChanged("LastTimePeriod");
      }
    }

    [XmlElement(IsNullable = true)]
    public DateTime? SinceTime
    {
      get { return this.sinceTimeField; }
      set
      {
        this.sinceTimeField = value;
        this.RaisePropertyChanged("SinceTime");
      }
    }

    [XmlElement(IsNullable = true)]
    public string NewLayerName
    {
      get { return this.newLayerNameField; }
      set
      {
        this.newLayerNameField = value;
        this.RaisePropertyChanged("NewLayerName");
      }
    }

    [XmlElement(IsNullable = true)]
    public string ExistingLayerName
    {
      get { return this.existingLayerNameField; }
      set
      {
        this.existingLayerNameField = value;
        this.RaisePropertyChanged("ExistingLayerName");
      }
    }

    [XmlArray(IsNullable = true)]
    [XmlArrayItem("Unit", IsNullable = false)]
    public GpsUnitTypeCollection Units
    {
      get { return this.unitsField; }
      set
      {
        this.unitsField = value;
        this.RaisePropertyChanged("Units");
      }
    }
  }
}
