namespace TalsaTor.Data
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class Base64Field : Field
	{
		private byte[] valueField;

		public Base64Field()
		{
		}

		public Base64Field(string name, byte[] value) : base(name)
		{
			Value = value;
		}

		#region Propeties
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
		public byte[] Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}
		#endregion
	}
}
