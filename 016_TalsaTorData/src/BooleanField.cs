namespace TalsaTor.Data
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class BooleanField : Field
	{
		private bool valueField;

		private bool valueFieldSpecified;

		public BooleanField()
		{
		}

		public BooleanField(string name, bool value) : base(name)
		{
			Value = value;
			ValueSpecified = true;
		}
		#region Properties
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ValueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
				RaisePropertyChanged("ValueSpecified");
			}
		}
		#endregion
	}
}
