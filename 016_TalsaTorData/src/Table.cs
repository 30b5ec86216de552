namespace TalsaTor.Data 
{
  using System.Xml.Serialization;
  using System.ComponentModel;
  using System.Windows.Forms.Design;
  using System.Reflection.Emit;
  using System.CodeDom;
  using System.CodeDom.Compiler;
            using System;
            using System.Collections.Generic;
            using  PrideLix.Utility;
            using TalsaTor.Geographic;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Table")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Table", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class Database : Serializable<Database>, INotifyPropertyChanged {

    private TableCollection tablesField;

        public Database()
        {
            this.Tables = new TableCollection();

		}

        public Database(Database database)
        {
            this.Tables = new TableCollection(database.Tables);

        }



        protected override System.Xml.Serialization.XmlSerializerNamespaces Namespaces
        {
            get
            {
                System.Xml.Serialization.XmlSerializerNamespaces xmlns = new System.Xml.Serialization.XmlSerializerNamespaces();
                xmlns.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
                xmlns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                return xmlns;
            }
        }


        protected override Database OnPreSerialize()
        {
            Tables.ForEach(x => x.PreSerialize());
            return base.OnPreSerialize();
        }


        protected override Database OnPostDeserialize()
        {
            Tables.ForEach(x => x.PostDeserialize());

            return base.OnPostDeserialize();
        }


        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TableCollection Tables {
            get {
                return this.tablesField;
            }
            set {
                this.tablesField = value;
                this.RaisePropertyChanged("Tables");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Table")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Table", IsNullable=true)]
    [System.Diagnostics.DebuggerDisplayAttribute("Type={Type} Name={Name} ({Count})")]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class Row : INotifyPropertyChanged {

    private System.Collections.IList m_values_cache;
    private string[] textField;
    
    private string nameField;
    
    private string idField;
    
    private string typeField;

        public Row ()
        {

        }

        public Row(string name, Type type) : this()
        {
            this.Name = name;
            this.Type = type.ToString();

        }

        public Row(Row r) : this()
        {
            this.Name = r.Name;
            this.Type = r.Type;
            this.Text = r.Text;
        }

        internal Row(string name, string type, string[] text)
        {
            this.Name = name;
            this.Type = type;
            this.Text = text;
        }



        public virtual int Count
        {
            get { return this.m_values_cache == null ? RowHelper.ParseValues<string>(this.Text).Count : this.m_values_cache.Count ;  }
        }

        public T Get<T>(int i)
        {
            var values = this.GetValues<T>();
            if (i < 0 || i >= values.Count)
            {
                throw new ArgumentOutOfRangeException("i");
            }
            return values[i];
        }

        public void Add<T>(T value) 
        { 
            var values = this.GetValues<T>();
            values.Add(value);
            this.Text = RowHelper.SaveValues<T>(values);
            this.m_values_cache = values;
        }

        public void Set<T>(int i, T value)
        {
			var values = this.GetValues<T>();
			if (i < 0 || i >= values.Count)
			{
				throw new ArgumentOutOfRangeException("i");
			}
			values[i] = value;
            this.Text = RowHelper.SaveValues<T>(values);
            this.m_values_cache = values;
        }


        internal virtual void PreSerialize()
        {
        }
        
        internal virtual void PostDeserialize()
        {
        }

        private List<T> GetValues<T>() 
        {
            if (typeof(T).ToString() != Type)
            {
                throw new ArgumentException("T");
            }

            if (m_values_cache == null)
                m_values_cache = RowHelper.ParseValues<T>(Text);

            return (List<T>)m_values_cache;

        }


		public override string ToString()
		{
			return string.IsNullOrEmpty(Name) ? "<null>" : Name;
		}

        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
                this.m_values_cache = null;
                this.RaisePropertyChanged("Text");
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
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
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
    }
}
