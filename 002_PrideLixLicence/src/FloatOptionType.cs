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
    public class FloatOptionType : OptionType {
        
        private float valueField;
        
        public FloatOptionType() {
        }
        public FloatOptionType(string name)
            :base(name)
        {
            Value = 0;
        }
        public float Value {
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
