using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Data
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={XmlString}")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class ComplexField : Field
	{
		[NonSerialized]
		private object m_value;

		private string typeField;
		
		public ComplexField()
		{
		}

		public ComplexField(string name, object value)
		{
			if (StringHelper.IsNullOrEmpty(name)) throw new ArgumentNullException("Name", "Name cannot be null when creating complex field type");
			if (value == null) throw new ArgumentNullException("Value", "Value cannot be null when creating complex field type");
			Name = name;
			Type = value.GetType().FullName + ", " + value.GetType().Assembly.GetName().Name;
			Any = Serializer.SerializeToElementDirect(value);
			m_value = value;
		}

		#region Properties
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string XmlString { get { return Any?.OuterXml; } }

		[XmlIgnore]
		public override object Contents {
			get
			{
				try
				{
					if (StringHelper.IsNullOrEmpty(XmlString)) return null;
					if (StringHelper.IsNullOrEmpty(Type)) return null;
					if (ContentsType == null) return null;
					return Serializer.Deserialize(ContentsType, XmlString);
				}
				catch (Exception e)
				{
					Trace.TraceError("ComplexField.Contents: Error deserializing \"{0}\"type {1} from \r\n{2}\r\n{3}", Name, Type, XmlString, e);
					return null;
				}
			}
			set
			{
				try
				{
					if (value == null) throw new ArgumentNullException("Contents", "Can't set contents of ComplexField to null");
					if (value.GetType() != ContentsType) throw new ArrayTypeMismatchException("Types do not when setting content field of ComplexType");
					m_value = value;
					Any = Serializer.SerializeToElementDirect(value);
				}
				catch (Exception e)
				{
					Trace.TraceError("ComplexField.Contents: Error serializing \"{0}\"type {1} \r\n{2}", Name, Type, e);
				}
				
			}
		}

		[XmlIgnore]
		public override Type ContentsType { get { return Any == null ? null : System.Type.GetType(Type); } }

		[XmlIgnore]
		public object Value { get { return m_value; } }


		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
				RaisePropertyChanged("Type");
			}
		}
		#endregion
	}
}
