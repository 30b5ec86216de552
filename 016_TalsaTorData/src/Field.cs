using System;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using TalsaTor.Common;
using TalsaTor.Common.IO;
using TalsaTor.Interfaces;

namespace TalsaTor.Data {

  [Serializable]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  [System.Diagnostics.DebuggerDisplay("Name = {Name}, Type={ContentsType}")]
  [System.Xml.Serialization.XmlInclude(typeof(ComplexField))]
  [System.Xml.Serialization.XmlInclude(typeof(GuidField))]
  [System.Xml.Serialization.XmlInclude(typeof(Base64Field))]
  [System.Xml.Serialization.XmlInclude(typeof(BooleanField))]
  [System.Xml.Serialization.XmlInclude(typeof(FloatField))]
  [System.Xml.Serialization.XmlInclude(typeof(ByteField))]
  [System.Xml.Serialization.XmlInclude(typeof(SByteField))]
  [System.Xml.Serialization.XmlInclude(typeof(ULongField))]
  [System.Xml.Serialization.XmlInclude(typeof(LongField))]
  [System.Xml.Serialization.XmlInclude(typeof(UIntField))]
  [System.Xml.Serialization.XmlInclude(typeof(IntField))]
  [System.Xml.Serialization.XmlInclude(typeof(UShortField))]
  [System.Xml.Serialization.XmlInclude(typeof(ShortField))]
  [System.Xml.Serialization.XmlInclude(typeof(DoubleField))]
  [System.Xml.Serialization.XmlInclude(typeof(DateTimeField))]
  [System.Xml.Serialization.XmlInclude(typeof(TextField))]
  [System.Xml.Serialization.XmlInclude(typeof(HexBinaryField))]
  [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
  [DesignerCategory("code")]
  [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
  [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
  public abstract class Field: IField, INotifyPropertyChanged {

    [NonSerialized]
    private XmlElement anyField;

    private string nameField;

    public Field() { }

    public Field(string name) {
      Name = name;
    }

    [System.Xml.Serialization.XmlIgnore]
    [Browsable(false)]
    public virtual object Contents {
      get => GetType().GetProperties().Any(x => x.Name == "Value") ? GetType().GetProperty("Value").GetValue(this, null) : null;
      set {
        if (!GetType().GetProperties().Any(x => x.Name == "Value")) throw new ArgumentException($"Value is not a property of {GetType()}");
        GetType().GetProperty("Value").SetValue(this, value, null);
      }
    }

    [System.Xml.Serialization.XmlIgnore]
    [ReadOnly(true)]
    public virtual Type ContentsType =>
      GetType().GetProperties().Any(x => x.Name == "Value") ? GetType().GetProperty("Value").PropertyType : null;


    /// <summary>
    /// Check if this instance's contents are of the specified Type
    /// (note this cannot currently distinguish between LocalizableString and String or other "derivatives")
    /// ie: we cannot currently differentiate between a Frame and an Mpeg Frame, they are "child" instances so could
    /// be expected to contain their parent Types.
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool Contains(Type type) {
      if (ContentsType.IsClass && type.IsClass && Any != null && Any.Name == type.Name) return true;
      else if (ContentsType.Equals(type)) return true;
      else return false;
    }

    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null) {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    [System.Xml.Serialization.XmlAnyElement]
    public XmlElement Any {
      get { return anyField; }
      set {
        anyField = value;
        RaisePropertyChanged("Any");
      }
    }

    [System.Xml.Serialization.XmlAttribute]
    public string Name {
      get { return nameField; }
      set {
        nameField = value;
        RaisePropertyChanged("Name");
      }
    }

  }

}
