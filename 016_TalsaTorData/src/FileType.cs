using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.IO;

namespace TalsaTor.Data
{
  /// <summary>
  /// Represents a file path.
  ///</summary>
  [Serializable]
  [DebuggerDisplay("Name={Name}")]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  [GeneratedCode("System.Xml", "4.8.4084.0")]
  [DesignerCategory("code")]
  [XmlType(Namespace="http://PrideLix.ca/TalsaTor/Data")]
  [XmlRoot(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
  public class FileType : PathType
  {
    /// <summary>
    /// Initializes a new instance of the FileType class.
    ///</summary>      
    public FileType() : base()
    {
    }    

    /// <summary>
    /// Initializes a new instance of the FileType class.
    ///</summary>      
		public FileType(string path) : base(path) => this.Name = System.IO.Path.GetFileNameWithoutExtension(path);
  }
}
