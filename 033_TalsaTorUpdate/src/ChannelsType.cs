using System;

using System.Xml.Serialization;
using System.ComponentModel;

namespace TalsaTor.Update
{
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Update")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Update", IsNullable = true)]
	public class ChannelsType : System.ComponentModel.INotifyPropertyChanged
	{
		private ChannelTypeCollection channelField;

		/// <remarks/>
		[field: NonSerialized]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <remarks/>
		[XmlElementAttribute("Channel")]
		public ChannelTypeCollection Channel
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
	}

}
