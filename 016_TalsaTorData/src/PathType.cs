using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Schema;
using PrideLix.Utility;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Data {
  [Serializable]
  [System.Xml.Serialization.XmlInclude(typeof(UrlType))]
  [System.Xml.Serialization.XmlInclude(typeof(FolderType))]
  [System.Xml.Serialization.XmlInclude(typeof(FileType))]
  [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
  [DesignerCategory("code")]
  [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
  [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
  public class PathType : Serializable<PathType>, IPath, INotifyPropertyChanged {

    private string nameField;

    private string pathField;

    public PathType() { }

    /// <summary>
    /// Initialise a path with the specified path (which may identify a file and may include the folder, or identify a folder) and an optional name.
    /// </summary>
    /// <param name="path"></param>
    /// <param name="name"></param>
    public PathType(string path, string name = "") {
      Path = path;
      Name = name;
    }
    
    [System.Xml.Serialization.XmlIgnore]
    public object Tag { get; set; }

    /// <summary>
    /// Path most of the time
    /// </summary>
    /// <returns></returns>
    public override string ToString() {
      return Path != null ? Path.ToString() : Name;
    }
    
    internal void PreSerialize() {
      OnPreSerialize();
    }

    internal void PostSerialize() {
      OnPostSerialize();
    }

    internal void PostDeserialize() {
      OnPostDeserialize();
    }

    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null) {
        handler(this, new PropertyChangedEventArgs(propertyName));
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

    [System.Xml.Serialization.XmlAttribute]
    public string Path {
      get { return pathField; }
      set {
        pathField = value;
        RaisePropertyChanged("Path");
      }
    }

  }

}
