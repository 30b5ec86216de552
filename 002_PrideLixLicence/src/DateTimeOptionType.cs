using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PrideLix.Licence {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix/PrideLix.Licence/Licence")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix/PrideLix.Licence/Licence", IsNullable=true)]
    public class DateTimeOptionType : OptionType {
        
        private System.DateTime valueField;
        
        public DateTimeOptionType() {
        }
        public DateTimeOptionType(string name)
            :base(name)
        {
            Value = DateTime.Now;
        }

        public System.DateTime Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                RaisePropertyChanged("Value");

            }
        }
    }
}
