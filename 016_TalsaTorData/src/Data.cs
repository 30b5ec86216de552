using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using PrideLix.Utility.CastExtensions;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using TalsaTor.Geometry;
using System.Diagnostics;
using System.Dynamic;
using System.Reflection;

namespace TalsaTor.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class IntervalType : System.ComponentModel.INotifyPropertyChanged {
        
        private bool enabledField;

        private string intervalField;
        
        public IntervalType() {
            this.Enabled = true;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TimeSpan TimeSpan {
            get {
                return this.Interval == null ? TimeSpan.Zero : XmlConvert.ToTimeSpan(this.Interval);
            }
            set {
                this.Interval = XmlConvert.ToString(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Days {
            get {
                return this.TimeSpan.Days;
            }
            set {
                this.TimeSpan = this.TimeSpan.Add(TimeSpan.FromDays(value - this.Days));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Minutes {
            get {
                return this.TimeSpan.Minutes;
            }
            set {
                this.TimeSpan = this.TimeSpan.Add(TimeSpan.FromMinutes(value - this.Minutes));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Hours {
            get {
                return this.TimeSpan.Hours;
            }
            set {
                this.TimeSpan = this.TimeSpan.Add(TimeSpan.FromHours(value - this.Hours));
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Seconds {
            get {
                return this.TimeSpan.Seconds;
            }
            set {
                this.TimeSpan = this.TimeSpan.Add(TimeSpan.FromSeconds(value - this.Seconds));
            }
        }

        [field: System.NonSerialized()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
                this.RaisePropertyChanged("Enabled");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration")]
        public string Interval {
            get {
                return this.intervalField;
            }
            set {
                this.intervalField = value;
                this.RaisePropertyChanged("Interval");
            }
        }
    }

    public class LoadError : TalsaTor.Interfaces.ILoadError, System.ComponentModel.INotifyPropertyChanged
    {
        public LoadError()
        {
            PluginData = new PluginData();
        }

        public IPluginData PluginData { get; set; }
        public string Error { get; set; }
        public Exception Exception { get; set; }

        public string Name
        {
            get { return PluginData.Name; }
            set { PluginData.Name = value; }
        }

        public string Description
        {
            get { return PluginData.Description; }
            set { PluginData.Description = value; }
        }

        public string Type
        {
            get { return PluginData.Type; }
            set { PluginData.Type = value; }
        }

        public string Assembly
        {
            get { return PluginData.Assembly; }
            set { PluginData.Assembly = value; }
        }

        public bool Enabled
        {
            get { return PluginData.Enabled; }
            set
            {
                PluginData.Enabled = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Enabled"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
    [System.Diagnostics.DebuggerDisplay("{Position} {Timestamp}")]
    public class LocationType : PrideLix.Utility.Serializable<LocationType>, IPositionItem, IIDBase, System.ComponentModel.INotifyPropertyChanged {
        private System.Nullable<System.DateTime> timestampField;
        
        private Coordinate positionField;
        
        private PointDType accuracyField;
        
        private System.Nullable<float> bearingField;

        private System.Nullable<float> speedField;

        private FieldCollection fieldsField;
        
        private string styleField;
        
        [System.NonSerialized()]
        private System.Xml.XmlElement anyField;
        
        private System.Guid idField;
        
        private string nameField;
        
        private string typeField;
        
        private string sourceField;
        
        private string keyField;

        private string sequenceField;
        
        public LocationType() {
            ID = System.Guid.NewGuid();
            Timestamp = DateTime.UtcNow;
            this.Fields = new TalsaTor.Data.FieldCollection();
            TimeZone = System.TimeZoneInfo.Local;
            Source = this.GetType().ToString();
        }

        public LocationType(string name, Coordinate position)
            : this()
        {
            this.Name = name;
            this.Position = position;
        }

        [XmlIgnore]
        public string CompositeKey
        {
            get { return Key + " " + Source; }
        }

        [XmlIgnore]
        public TimeZoneInfo TimeZone
        {
            get
            {
                try
                {
                    return TimeZoneInfo.FromSerializedString(Fields.Get<string>("TimeZone"));
                }
                catch
                {
                    return TimeZoneInfo.Local;
                }
            }
            set
            {
                Fields.Set("TimeZone", value.ToSerializedString());
            }
        }

        [XmlIgnore]
        public DateTime? LocalTime
        {
            get
            {
                return Timestamp != null
                           ? (DateTime?) TimeZoneInfo.ConvertTimeFromUtc(Timestamp ?? DateTime.UtcNow, TimeZone)
                           : null;
            }
            set { Timestamp = value == null ? null : (DateTime?) TimeZoneInfo.ConvertTimeToUtc(value.Value, TimeZone); }
        }

        [XmlIgnore]
        public string LocalTimeString
        {
            get { return LocalTime != null ? LocalTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "null"; }
        }

        public override bool Equals(LocationType other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            return base.Equals(other) &&
                   ID == other.ID && 
                   Name == other.Name && 
                   Timestamp == other.Timestamp && 
                   Fields.Equals(other.Fields) &&
                   TimeZone.Equals(other.TimeZone) &&
                   Source == other.Source;
        }

        public bool Equals(IIDBase other)
        {
            return MetaDataHelper.CompareIDBase(this, other);
        }

        [field: System.NonSerialized()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
                this.RaisePropertyChanged("Timestamp");
            }
        }
        
        public Coordinate Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
                this.RaisePropertyChanged("Position");
            }
        }


        public PointDType Accuracy {
            get {
                return this.accuracyField;
            }
            set {
                this.accuracyField = value;
                this.RaisePropertyChanged("Accuracy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<float> Bearing {
            get {
                return this.bearingField;
            }
            set {
                this.bearingField = value;
                this.RaisePropertyChanged("Bearing");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<float> Speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
                this.RaisePropertyChanged("Speed");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TalsaTor.Data.FieldCollection Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
                this.RaisePropertyChanged("Fields");
            }
        }
        
        public string Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
                this.RaisePropertyChanged("Style");
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
                this.RaisePropertyChanged("Any");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("Type");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
                this.RaisePropertyChanged("Source");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
                this.RaisePropertyChanged("Key");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
                this.RaisePropertyChanged("Sequence");
            }
        }
    }
}
