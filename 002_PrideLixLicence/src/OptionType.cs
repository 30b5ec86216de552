namespace PrideLix.Licence
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [GeneratedCode("System.Xml", "4.0.30319.450")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix/PrideLix.Licence/Licence")]
    [XmlInclude(typeof(DateTimeOptionType))]
    [XmlInclude(typeof(FloatOptionType))]
    [XmlInclude(typeof(IntegerOptionType))]
    [XmlInclude(typeof(StringOptionType))]
    [XmlInclude(typeof(BooleanOptionType))]
    [XmlRoot(Namespace = "http://PrideLix/PrideLix.Licence/Licence", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class OptionType : INotifyPropertyChanged
    {
        private string nameField;

        public OptionType() => Name = string.Empty;
        public OptionType(string name) => Name = name;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var temp = PropertyChanged;
            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
    }
}
