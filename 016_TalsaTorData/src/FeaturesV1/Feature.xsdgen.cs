namespace TalsaTor.Data.FeaturesV1
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    public class StyleGroup : Style
    {

        private StyleCollection collectionField;

        private string descriptionField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public StyleCollection Collection
        {
            get
            {
                return this.collectionField;
            }
            set
            {
                this.collectionField = value;
                RaisePropertyChanged("Collection");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
                RaisePropertyChanged("Description");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    public class StyleRef : Style
    {

        private string refField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ref
        {
            get
            {
                return this.refField;
            }
            set
            {
                this.refField = value;
                RaisePropertyChanged("Ref");
            }
        }
    }
}
