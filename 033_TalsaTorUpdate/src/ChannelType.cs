using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;

using PrideLix.Utility;

using PrideLix.UpdateLib;

namespace TalsaTor.Update
{
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Update")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Update", IsNullable = true)]
    [DebuggerDisplay("Channel: {Name}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChannelType : System.ComponentModel.INotifyPropertyChanged
	{
		private UrlType urlField;

		[NonSerialized]
		private System.Xml.XmlElement anyField;

		private string nameField;

		private string labelField;

		private System.DateTime lastUpdateCheckField;

		private bool lastUpdateCheckFieldSpecified;

        private string updateFreqField;

        public ChannelType()
        {
            if (StringHelper.IsNullOrEmpty(UpdateFreq))
                UpdateFrequency = new System.TimeSpan(7, 0, 0, 0);
        }

        public ChannelType( string name, UrlType url )
            :this()
        {
            Name = name;
            Url = url;
        }
        
        [XmlIgnore]
        public System.TimeSpan UpdateFrequency
        {
            get { return XmlConvert.ToTimeSpan(UpdateFreq); }
            set 
            {
                UpdateFreq = XmlConvert.ToString(value);
                RaisePropertyChanged("UpdateFrequency");
            }
        }



        public override string ToString()
        {
            return Name;
        }


		/// <remarks/>
		[field: NonSerialized]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <remarks/>
		public UrlType Url
		{
			get
			{
				return this.urlField;
			}
			set
			{
				this.urlField = value;
				this.RaisePropertyChanged("Url");
			}
		}

		/// <remarks/>
		[XmlAnyElementAttribute()]
		public System.Xml.XmlElement Any
		{
			get
			{
				return this.anyField;
			}
			set
			{
				this.anyField = value;
				this.RaisePropertyChanged("Any");
			}
		}

		/// <remarks/>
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
				this.RaisePropertyChanged("Name");
			}
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string Label
		{
			get
			{
				return this.labelField;
			}
			set
			{
				this.labelField = value;
				this.RaisePropertyChanged("Label");
			}
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public System.DateTime LastUpdateCheck
		{
			get
			{
				return this.lastUpdateCheckField;
			}
			set
			{
				this.lastUpdateCheckField = value;
				this.RaisePropertyChanged("LastUpdateCheck");
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool LastUpdateCheckSpecified
		{
			get
			{
				return this.lastUpdateCheckFieldSpecified;
			}
			set
			{
				this.lastUpdateCheckFieldSpecified = value;
				this.RaisePropertyChanged("LastUpdateCheckSpecified");
			}
		}

		/// <remarks/>
		[XmlAttributeAttribute(DataType = "duration")]
		public string UpdateFreq
		{
			get
			{
				return this.updateFreqField;
			}
			set
			{
				this.updateFreqField = value;
				this.RaisePropertyChanged("UpdateFreq");
			}
		}
	}
}
