using System;
using System.CodeDom.Compiler;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

using System.ComponentModel.Design;

using PrideLix.Utility;

using System.IO;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;

namespace TalsaTor.Data
{
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Configuration")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Configuration", IsNullable = true)]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	public class MRUType : Serializable<MRUType>, INotifyPropertyChanged
	{
		private PathTypeCollection pathsField;
		private int maxField;
		private bool maxFieldSpecified;
		private string directoryField;

		public MRUType()
		{
			Paths = new PathTypeCollection();
			Max = 0;
		}

		public bool Contains(string fileName)
			=> Paths.ContainsPath(fileName);

		public void Add(string path)
		{
			if (StringHelper.IsNullOrEmpty(path) || Paths.ContainsPath(path))
				return;

			Paths.Add(new PathType(path, System.IO.Path.GetFileNameWithoutExtension(path)));

			if(MaxSpecified || Max > 0)
				if (Paths.Count > Max)
					Paths.RemoveAt(0);
		}

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		[XmlArrayItem("Path", Namespace = "http://PrideLix.ca/TalsaTor/Data")]
		public PathTypeCollection Paths
		{
			get { return pathsField; }
			set { pathsField = value; RaisePropertyChanged("Paths"); }
		}

		[XmlAttribute]
		public int Max
		{
			get { return maxField; }
			set { maxField = value; RaisePropertyChanged("Max"); }
		}

		[XmlIgnore]
		public bool MaxSpecified
		{
			get { return maxFieldSpecified; }
			set { maxFieldSpecified = value; RaisePropertyChanged("MaxSpecified"); }
		}

		[XmlAttribute]
		public string Directory
		{
			get { return directoryField; }
			set { directoryField = value; RaisePropertyChanged("Directory"); }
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
