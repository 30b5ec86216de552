using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TalsaTor.Data {

	#region FloatField

	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
	public class FloatField : Field {
		private float valueField;
		private bool valueFieldSpecified;

		public FloatField() { }

		public FloatField(string name, float value)
			: base(name) {
			this.Value = value;
			this.ValueSpecified = true;
		}

		/// <example>1.23</example>
		[XmlAttributeAttribute]
		public float Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}

		[XmlIgnore]
		public bool ValueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
				RaisePropertyChanged("ValueSpecified");
			}
		}
	}

	#endregion
	#region DoubleField

	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
	public class DoubleField : Field {
		private double valueField;
		private bool valueFieldSpecified;

		public DoubleField() { }

		public DoubleField(string name, double value)
			: base(name) {
			this.Value = value;
			this.ValueSpecified = true;
		}

		/// <example>1.23</example>
		[XmlAttributeAttribute]
		public double Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}

		[XmlIgnore]
		public bool ValueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
				RaisePropertyChanged("ValueSpecified");
			}
		}
	}

	#endregion
	#region IntField

	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
	public class IntField : Field {
		private int valueField;
		private bool valueFieldSpecified;

		public IntField() { }

		public IntField(string name, int value)
			: base(name) {
			this.Value = value;
			this.ValueSpecified = true;
		}

		/// <example>123</example>
		[XmlAttributeAttribute]
		public int Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}

		[XmlIgnore]
		public bool ValueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
				RaisePropertyChanged("ValueSpecified");
			}
		}
	}

	#endregion
	#region LongField

	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
	public class LongField : Field {
		private long valueField;
		private bool valueFieldSpecified;

		public LongField() { }

		public LongField(string name, long value)
			: base(name) {
			this.Value = value;
			this.ValueSpecified = true;
		}

		/// <example>123</example>
		[XmlAttributeAttribute]
		public long Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}

		[XmlIgnore]
		public bool ValueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
				RaisePropertyChanged("ValueSpecified");
			}
		}
	}

	#endregion
	#region ShortField

	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
	public class ShortField : Field {
		private short valueField;
		private bool valueFieldSpecified;

		public ShortField() { }

		public ShortField(string name, short value)
			: base(name) {
			this.Value = value;
			this.ValueSpecified = true;
		}

		/// <example>123</example>
		[XmlAttributeAttribute]
		public short Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}

		[XmlIgnore]
		public bool ValueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
				RaisePropertyChanged("ValueSpecified");
			}
		}
	}

	#endregion
	#region UIntField

	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
	public class UIntField : Field {
		private uint valueField;
		private bool valueFieldSpecified;

		public UIntField() { }

		public UIntField(string name, uint value)
			: base(name) {
			this.Value = value;
			this.ValueSpecified = true;
		}

		/// <example>123</example>
		[XmlAttributeAttribute]
		public uint Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}

		[XmlIgnore]
		public bool ValueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
				RaisePropertyChanged("ValueSpecified");
			}
		}
	}

	#endregion
	#region UShortField

	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
	public class UShortField : Field {
		private ushort valueField;
		private bool valueFieldSpecified;

		public UShortField() { }

		public UShortField(string name, ushort value)
			: base(name) {
			this.Value = value;
			this.ValueSpecified = true;
		}

		/// <example>123</example>
		[XmlAttributeAttribute]
		public ushort Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}

		[XmlIgnore]
		public bool ValueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
				RaisePropertyChanged("ValueSpecified");
			}
		}
	}

	#endregion
	#region ULongField

	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
	public class ULongField : Field {
		private ulong valueField;
		private bool valueFieldSpecified;

		public ULongField() { }

		public ULongField(string name, ulong value)
			: base(name) {
			this.Value = value;
			this.ValueSpecified = true;
		}

		/// <example>123</example>
		[XmlAttributeAttribute]
		public ulong Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}

		[XmlIgnore]
		public bool ValueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
				RaisePropertyChanged("ValueSpecified");
			}
		}
	}

	#endregion
	#region TextField

	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.Diagnostics.DebuggerDisplayAttribute("Name={Name}, Value={Value}")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
	public class TextField : Field {
		private string valueField;

		public TextField() { }

		public TextField(string name, string value) {
			this.Name = name;
			this.Value = value;
		}

		/// <example>text</example>
		[XmlAttributeAttribute]
		public string Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
				RaisePropertyChanged("Value");
			}
		}
	}

	#endregion
}
