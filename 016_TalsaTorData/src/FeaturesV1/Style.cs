/*
 * Holds a style's name, label reference and read-only and hidden flags as XML attributes under the
 * data namespace. Each setter stores its value and then raises PropertyChanged with that
 * property's name, so bound views see every change. The two Specified properties follow
 * XmlSerializer's pattern for optional value attributes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using PrideLix.Utility;

using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeaturesV1
{
    /// <summary>
    /// These includes let XmlSerializer read and write StyleGroup and StyleRef instances wherever a
    /// Style is declared, tagging them with xsi:type.
    /// </summary>
    [XmlInclude(typeof(StyleGroup))]
    [XmlInclude(typeof(StyleRef))]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true), XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0"), Serializable, System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Style: INotifyPropertyChanged
    {

        private string nameField;

        private string labelRefField;
        private Boolean readOnlyField;
        private bool readOnlyFieldSpecified;
        private Boolean hiddenField;
        private bool hiddenFieldSpecified;

        /// <summary>
        /// Does nothing when no handler is subscribed, so setters can call it at any time,
        /// including during deserialization.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Applying NonSerialized to the backing field keeps subscribers out of binary
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        [XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
                RaisePropertyChanged("Name");
            }
        }

        [XmlAttributeAttribute()]
        public string LabelRef
        {
            get
            {
                return this.labelRefField;
            }
            set
            {
                this.labelRefField = value;
                RaisePropertyChanged("LabelRef");
            }
        }

        [XmlAttributeAttribute()]
        public bool ReadOnly
        {
            get { return this.readOnlyField; }
            set { this.readOnlyField = value; RaisePropertyChanged("ReadOnly"); }
        }

        /// <summary>
        /// By XmlSerializer convention, ReadOnly is written only when this is true, and it is set
        /// to true on read when the attribute is present.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool ReadOnlySpecified
        {
            get
            {
                return this.readOnlyFieldSpecified;
            }
            set
            {
                this.readOnlyFieldSpecified = value;
                RaisePropertyChanged("ReadOnlySpecified");
            }
        }

        [XmlAttributeAttribute()]
        public bool Hidden
        {
            get
            {
                return this.hiddenField;
            }
            set
            {
                this.hiddenField = value;
                RaisePropertyChanged("Hidden");
            }
        }

        /// <summary>
        /// Pairs with Hidden in the same way that ReadOnlySpecified pairs with ReadOnly.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool HiddenSpecified
        {
            get
            {
                return this.hiddenFieldSpecified;
            }
            set
            {
                this.hiddenFieldSpecified = value;
                RaisePropertyChanged("HiddenSpecified");
            }
        }
    }    
}
