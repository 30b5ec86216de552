using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

using PrideLix.Utility;

namespace TalsaTor.Update
{
	[XmlTypeAttribute(AnonymousType = true, Namespace = "http://PrideLix.ca/TalsaTor/Update")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Update", IsNullable = false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UpdateConfig : PrideLix.Utility.Serializable<UpdateConfig>, System.ComponentModel.INotifyPropertyChanged
	{
		private string channelField;

		private ChannelTypeCollection channelsField;

		[NonSerialized]
		private System.Xml.XmlElement anyField;

		private bool manualField;

		private bool manualFieldSpecified;

        private ChannelType m_currentChannel;

        [XmlIgnore]
        public ChannelType CurrentChannel
        {
            get
            {
                if( m_currentChannel == null )
                    m_currentChannel = Channels.FirstOrDefault(x => String.Equals(x.Name, Channel, StringComparison.OrdinalIgnoreCase));
                return m_currentChannel;
            }
            set
            {
                m_currentChannel = value;
                Channel = m_currentChannel.Name;

                RaisePropertyChanged("CurrentChannel");
            }
        }

        [XmlIgnore]
        public String UpdateFreq
        {
            get { return CurrentChannel?.UpdateFreq; }
            set { CurrentChannel.UpdateFreq = value; }
        }

        [XmlIgnore]
        public System.TimeSpan UpdateFrequency
        {
            get {  return XmlConvert.ToTimeSpan( UpdateFreq); }
            set
            {
                UpdateFreq = XmlConvert.ToString(value);
                RaisePropertyChanged("UpdateFrequency");
            }
        }

        [XmlIgnore]
        public int UpdateDays
        {
            get { return UpdateFrequency.Days; }
            set 
            {
                if (value < 0)
                {
                    UpdateFrequency = TimeSpan.FromDays(0);
                    Manual = false;
                    ManualSpecified = true;
                }
                else
                {
                    UpdateFrequency = TimeSpan.FromDays(value);
                    RaisePropertyChanged("UpdateDays");
                }
            }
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
		public string Channel
		{
			get
			{
				return this.channelField;
			}
			set
			{
				this.channelField = value;
				this.RaisePropertyChanged("Channel");
			}
		}

		/// <remarks/>
		[XmlArrayItemAttribute("Channel", IsNullable = false)]
		public ChannelTypeCollection Channels
		{
			get
			{
				return this.channelsField;
			}
			set
			{
				this.channelsField = value;
				this.RaisePropertyChanged("Channels");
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
		public bool Manual
		{
			get
			{
				return this.manualField;
			}
			set
			{
				this.manualField = value;
				this.RaisePropertyChanged("Manual");
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool ManualSpecified
		{
			get
			{
				return this.manualFieldSpecified;
			}
			set
			{
				this.manualFieldSpecified = value;
				this.RaisePropertyChanged("ManualSpecified");
			}
		}
	}


}
