using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TalsaTor.Data
{
    [Serializable]
    [DebuggerDisplay("Name={Name}, Value={Value}")]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
    public class GuidField : Field
    {
        private System.Guid valueField;
    
        private bool valueFieldSpecified;

        public GuidField()
        {
        }

        public GuidField(string name, Guid value)
            : base(name)
        {
            Value = value;
            ValueSpecified = true;
        }

        [XmlAttribute]
        public System.Guid Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                valueField = value;
                RaisePropertyChanged("Value");
            }
        }
    
        [XmlIgnore]
        public bool ValueSpecified
        {
            get
            {
                return this.valueFieldSpecified;
            }
            set
            {
                this.valueFieldSpecified = value;
                RaisePropertyChanged("ValueSpecified");
            }
        }
    }
}
