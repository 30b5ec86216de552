using System.Xml.Serialization;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using PrideLix.Utility;

namespace TalsaTor.GPS
{
  [Serializable]
  [DebuggerDisplay("GPS: {Port} ({Baud})")]
  [GeneratedCode("System.Xml", "4.8.4084.0")]
  [DesignerCategory("code")]
  [XmlType(Namespace = "http://mapping.example/TalsaTor/GPSProfile")]
  [XmlRoot(Namespace = "http://mapping.example/TalsaTor/GPSProfile", IsNullable = true)]
  public class GPSProfile : Serializable<GPSProfile>, INotifyPropertyChanged
  {
    private bool centreField;
    private int timeThresholdField;
    private float speedThresholdField;
    private float distanceThresholdField;
    private string sourceCSField;
    private bool filterPortsField;
    private bool autoStartField;
    private bool recordField;
    private bool silentField;
    [NonSerialized]
    private XmlElement anyField;
    private Guid idField;
    private Guid trackIDField;
    private string nameField;
    private string portField;
    private uint baudField;

    public GPSProfile()
    {
      this.Port = "";
      this.Baud = 9600U;
      this.DistanceThreshold = 5.0f;
      this.SpeedThreshold = 500.0f;
      this.TimeThreshold = 1;
      this.FilterPorts = true;
			this.Silent = false;
    }

    [XmlIgnore]
    public string BaudText
    {
      get => Baud.ToString();
      set
      {
        uint result;
        if (uint.TryParse(value, out result))
          Baud = result;
      }
    }

    protected override XmlSerializerNamespaces Namespaces
    {
      get
      {
        XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
        namespaces.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
        namespaces.Add("wsdl", "http://microsoft.com/wsdl/types");
        return namespaces;
      }
    }

    protected override GPSProfile OnPostDeserialize()
    {
      if (ID == Guid.Empty)
        ID = Guid.NewGuid();
      return base.OnPostDeserialize();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    public bool Centre
    {
      get { return this.centreField; }
      set
      {
        this.centreField = value;
        this.RaisePropertyChanged("Centre");
      }
    }

    public int TimeThreshold
    {
      get { return this.timeThresholdField; }
      set
      {
        this.timeThresholdField = value;
        this.RaisePropertyChanged("TimeThreshold");
      }
    }

    public float SpeedThreshold
    {
      get { return this.speedThresholdField; }
      set
      {
        this.speedThresholdField = value;
        this.RaisePropertyChanged("SpeedThreshold");
      }
    }

    public float DistanceThreshold
    {
      get { return this.distanceThresholdField; }
      set
      {
        this.distanceThresholdField = value;
        this.RaisePropertyChanged("DistanceThreshold");
      }
    }

    public string SourceCS
    {
      get { return this.sourceCSField; }
      set
      {
        this.sourceCSField = value;
        this.RaisePropertyChanged("SourceCS");
      }
    }

    public bool FilterPorts
    {
      get { return this.filterPortsField; }
      set
      {
        this.filterPortsField = value;
        this.RaisePropertyChanged("FilterPorts");
      }
    }

    public bool AutoStart
    {
      get { return this.autoStartField; }
      set
      {
        this.autoStartField = value;
        this.RaisePropertyChanged("AutoStart");
      }
    }

    public bool Record
    {
      get { return this.recordField; }
      set
      {
        this.recordField = value;
        this.RaisePropertyChanged("Record");
      }
    }

    public bool Silent
    {
      get { return this.silentField; }
      set
      {
        this.silentField = value;
        this.RaisePropertyChanged("Silent");
      }
    }

    [XmlAnyElement]
    public XmlElement Any
    {
      get { return this.anyField; }
      set
      {
        this.anyField = value;
        this.RaisePropertyChanged("Any");
      }
    }

    [XmlAttribute]
    public Guid ID
    {
      get { return this.idField; }
      set
      {
        this.idField = value;
        this.RaisePropertyChanged("ID");
      }
    }

    [XmlAttribute]
    public Guid TrackID
    {
      get { return this.trackIDField; }
      set
      {
        this.trackIDField = value;
        this.RaisePropertyChanged("TrackID");
      }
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
    public string Port
    {
      get { return this.portField; }
      set
      {
        this.portField = value;
        this.RaisePropertyChanged("Port");
      }
    }

    [XmlAttribute]
    public uint Baud
    {
      get { return this.baudField; }
      set
      {
        this.baudField = value;
        this.RaisePropertyChanged("Baud");
      }
    }
  }
}
