namespace TalsaTor.Data
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    public class PictureType : ImageType
    {
        private decimal? directionField;

        public PictureType()
        {
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public decimal? Direction
        {
            get { return this.directionField; }
            set
            {
                this.directionField = value;
                this.RaisePropertyChanged("Direction");
            }
        }
    }
}
