/*
 * XML-serializable data types for base map settings. LevelsType holds a list of level values and
 * BaseMapsType holds a collection of base map configurations. Both raise PropertyChanged whenever
 * a property is assigned, so bound views see replacements of the whole array or collection but not
 * edits made inside it.
 */
namespace TalsaTor.BaseMap
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("System.Xml", "4.8.4084.0"), DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData"), XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData", IsNullable = true)]
    public class LevelsType : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until assigned; the serializer writes one Level element per array value.
        /// </summary>
        private double[] levelField;

        /// <summary>
        /// The handler field is excluded from binary serialization, so subscribers are not saved
        /// with the data.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged( string propertyName )
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot cause a null call.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if( propertyChanged != null ) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Each value becomes a repeated Level element directly under the parent, with no wrapping
        /// array element.
        /// </summary>
        [XmlElement("Level")]
        public double[] Level
        {
            get
            {
                return levelField;
            }
            set
            {
                levelField = value;
                // Raised on every assignment, even when the same reference is assigned again.
                RaisePropertyChanged("Level");
            }
        }
    }

    [Serializable, GeneratedCode("System.Xml", "4.8.4084.0"), DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData"), XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData", IsNullable = true)]
    public class BaseMapsType : INotifyPropertyChanged
    {
        private BaseMapConfigCollection baseMapField;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged( string propertyName )
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if( propertyChanged != null ) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Each configuration becomes a repeated BaseMap element, so the collection has no wrapping
        /// element in the XML.
        /// </summary>
        [XmlElement("BaseMap")]
        public BaseMapConfigCollection BaseMap
        {
            get
            {
                return baseMapField;
            }
            set
            {
                baseMapField = value;
                RaisePropertyChanged("BaseMap");
            }
        }
    }

    /// <summary>
    /// Subclassing List gives the collection its own XML type in the BaseMapData namespace.
    /// </summary>
    [Serializable, XmlType(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData")]
    public class BaseMapConfigCollection : List<BaseMapConfig>
    {
    }
}
