using System;
using System.ComponentModel;
using System.Drawing;
using System.Dynamic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using TalsaTor.Interfaces;
using TalsaTor.DefaultGrid.Properties;

namespace TalsaTor.DefaultGrid.Data
{
  [Serializable]
  [XmlInclude(typeof(CompassRoseType))]
  [XmlInclude(typeof(ScaleBarType))]
  [XmlInclude(typeof(GridOverlayType))]
  [XmlInclude(typeof(GeographicGridOverlayType))]
  [XmlInclude(typeof(UTMGridOverlayType))]
  [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
  [DesignerCategory("code")]
  [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
  [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable = true)]
  public class OverlayType : IOverlayType, IDisposable, INotifyPropertyChanged
  {
    [NonSerialized]
    private XmlElement anyField;
    private bool enabledField;
    private bool enabledFieldSpecified;

    public OverlayType()
    {
      Icon = Resources.grid;
    }

    public OverlayType(string name, string description):
      this()
    {
      this.Name = name;
      this.Description = description;
    }

    internal virtual void PreSerialize()
    {
      if (Enabled) EnabledSpecified = false;
    }
    internal virtual void PostSerialize()
    {
      if (!EnabledSpecified) Enabled = true;
    }
    internal virtual void PostDeserialize()
    {
      if (!EnabledSpecified) Enabled = true;
    }

    [XmlIgnore]
    public bool EnabledSet
    {
      get { return Enabled; }
      set
      {
        Enabled = value;
        EnabledSpecified = !value;
      }
    }

    [XmlIgnore]
    public Icon Icon { get; protected set; }

    [XmlIgnore]
    public string Name { get; protected set; }

    [XmlIgnore]
    public string Description { get; protected set; }

    public virtual void Draw(IRenderContext context)
    {
    }

    public void Enable()
    {
      Enabled = true;
      EnabledSpecified = false;
    }

    public void Disable()
    {
      Enabled = false;
      EnabledSpecified = true;
    }

    public virtual Control GetControl()
    {
      return null;
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    ~OverlayType()
    {
      Dispose(false);
    }

    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    [XmlAnyElement]
    public XmlElement Any
    {
      get { return anyField; }
      set
      {
        anyField = value;
        RaisePropertyChanged("Any");
      }
    }

    [XmlAttribute]
    public bool Enabled
    {
      get { return enabledField; }
      set
      {
        enabledField = value;
        RaisePropertyChanged("Enabled");
      }
    }

    [XmlIgnore]
    public bool EnabledSpecified
    {
      get { return enabledFieldSpecified; }
      set
      {
        enabledFieldSpecified = value;
        RaisePropertyChanged("EnabledSpecified");
      }
    }
  }
}
