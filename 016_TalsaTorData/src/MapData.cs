using System;
using System.CodeDom.Compiler;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;

using System.ComponentModel.Design;

using PrideLix.Utility;

using TalsaTor.Geographic;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;
using TalsaTor.Data.StyleModel;

namespace TalsaTor.Data
{
	[Serializable()]
	[DebuggerDisplay("MapData {Name} ({ID})")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://PrideLix.ca/TalsaTor/Data/MapFile")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/MapFile", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class MapData : Serializable<MapData>, IMetaData, IHistory, IIDBase, INotifyPropertyChanged
	{
		private LayerDataCollection layersField;
		private TalsaTor.Geographic.Extents extentsField;
		private FieldCollection fieldsField;
		private StyleGroup stylesField;
		private PathTypeCollection attachmentsField;
		[NonSerialized]
		private XmlElement anyField;
		private Guid idField;
		private string nameField;
		private string typeField;
		private string descriptionField;
		private string sourceField;
		private string versionField;
		private string createdByField;
		private string modifiedByField;
		private DateTime createdField;
		private bool createdFieldSpecified;
		private DateTime modifiedField;
		private bool modifiedFieldSpecified;

		public MapData()
		{
			Layers = new LayerDataCollection();
			Fields = new FieldCollection();
			Styles = new StyleGroup();
			Attachments = new PathTypeCollection();
			Extents = new TalsaTor.Geographic.Extents();
		}

		public MapData(IMap map) : this()
		{
			if (map == null) throw new ArgumentNullException("map");

			MetaDataHelper.CopyMetaData(this, map);
			if (map.Layers != null && map.Layers.Count > 0)
				Layers = new LayerDataCollection(map.Layers);

			if (map.Fields != null && map.Fields.Count > 0)
				Fields = new FieldCollection(map.Fields);

			if (map.Style is StyleModel.StyleGroup stylegroup)
				Styles = new StyleModel.StyleGroup(stylegroup);

			if (map.Attachments != null && map.Attachments.Count > 0)
				Attachments = new PathTypeCollection(map.Attachments);

			Extents = map.Extents;
			ActiveLayer = map.Layers?.Active == null ? Guid.Empty : map.Layers.Active.ID;
		}

		[XmlIgnore]
		public bool IsDirty { get; set; }

		[XmlIgnore]
		public string Directory
		{
			get => Fields.Get<string>("Directory", null);
			set => Fields.Set("Directory", value);
		}

		[XmlIgnore]
		public Guid ActiveLayer
		{
			get => Fields.Get<Guid>(default(Guid), "ActiveLayer");
			set => Fields.Set(value, "ActiveLayer");
		}

		protected override XmlSerializerNamespaces Namespaces
		{
			get
			{
				var ns = new XmlSerializerNamespaces();

				ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
				ns.Add("wsdl", "http://microsoft.com/wsdl/types");
				
				ns.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
				ns.Add("tng", "http://PrideLix.ca/TalsaTor/Data/Geometry");
				ns.Add("geo", "http://PrideLix.ca/TalsaTor/Geographic");

				return ns;
			}
		}

		protected override MapData OnPreSerialize()
		{
			if (Layers == null || Layers.Count == 0) Layers = null;
			Layers?.ForEach(x => x.Preserialize());

			if (Fields == null || Fields.Count == 0) Fields = null;
			if (Attachments == null || Attachments.Count == 0) Attachments = null;
			Attachments?.PreSerialize();

			MetaDataHelper.PreSerializeMetaData(this);
			return base.OnPreSerialize();
		}

		protected override void OnPostSerialize()
			=> OnPostDeserialize();

		protected override MapData OnPostDeserialize()
		{
			if (Created == MetaDataHelper.NullDate)
			{
				Created = DateTime.Now;
				CreatedSpecified = true;

				CreatedBy = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
			}

			if (Styles == null)
				Styles = new StyleModel.StyleGroup();
			Styles?.PostDeserialize();

			if (Fields == null) Fields = new FieldCollection();

			Layers?.ForEach(x => x.PostDeserialize());

			if (Attachments == null)
				Attachments = new PathTypeCollection();
			Attachments.PostDeserialize();

			return base.OnPostDeserialize();
		}

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		[XmlArrayItem("Layer", IsNullable = false)]
		public LayerDataCollection Layers
		{
			get { return layersField; }
			set { layersField = value; RaisePropertyChanged("Layers"); }
		}

        public TalsaTor.Geographic.Extents Extents
		{
			get { return extentsField; }
			set { extentsField = value; RaisePropertyChanged("Extents"); }
		}

		[XmlArrayItem(IsNullable = false, Namespace = "http://PrideLix.ca/TalsaTor/Data")]
		public FieldCollection Fields
		{
			get { return fieldsField; }
			set { fieldsField = value; RaisePropertyChanged("Fields"); }
		}

		public StyleModel.StyleGroup Styles
		{
			get { return stylesField; }
			set { stylesField = value; RaisePropertyChanged("Styles"); }
		}

		[XmlArrayItem("Path", Namespace = "http://PrideLix.ca/TalsaTor/Data")]
		public PathTypeCollection Attachments
		{
			get { return attachmentsField; }
			set { attachmentsField = value; RaisePropertyChanged("Attachments"); }
		}

		[XmlAnyElement()]
		public XmlElement Any
		{
			get { return anyField; }
			set { anyField = value; RaisePropertyChanged("Any"); }
		}

		[XmlAttribute]
		public Guid ID
		{
			get { return idField; }
			set { idField = value; RaisePropertyChanged("ID"); }
		}

		[XmlAttribute]
		public string Name
		{
			get { return nameField; }
			set { nameField = value; RaisePropertyChanged("Name"); }
		}

		[XmlAttribute]
		public string Type
		{
			get { return typeField; }
			set { typeField = value; RaisePropertyChanged("Type"); }
		}

		[XmlAttribute]
		public string Description
		{
			get { return descriptionField; }
			set { descriptionField = value; RaisePropertyChanged("Description"); }
		}
		[XmlAttribute]
		public string Source
		{
			get { return sourceField; }
			set { sourceField = value; RaisePropertyChanged("Source"); }
		}
		[XmlAttribute]
		public string Version
		{
			get { return versionField; }
			set { versionField = value; RaisePropertyChanged("Version"); }
		}

		[XmlAttribute]
		public string CreatedBy
		{
			get { return createdByField; }
			set { createdByField = value; RaisePropertyChanged("CreatedBy"); }
		}

		[XmlAttribute]
		public string ModifiedBy
		{
			get { return modifiedByField; }
			set { modifiedByField = value; RaisePropertyChanged("ModifiedBy"); }
		}

		[XmlAttribute]
		public DateTime Created
		{
			get { return createdField; }
			set { createdField = value; RaisePropertyChanged("Created"); }
		}

		[XmlIgnore]
		public bool CreatedSpecified
		{
			get { return createdFieldSpecified; }
			set { createdFieldSpecified = value; RaisePropertyChanged("CreatedSpecified"); }
		}

		[XmlAttribute]
		public DateTime Modified
		{
			get { return modifiedField; }
			set { modifiedField = value; RaisePropertyChanged("Modified"); }
		}

		[XmlIgnore]
		public bool ModifiedSpecified
		{
			get { return modifiedFieldSpecified; }
			set { modifiedFieldSpecified = value; RaisePropertyChanged("ModifiedSpecified"); }
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			var propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
