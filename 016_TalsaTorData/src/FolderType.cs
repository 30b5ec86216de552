using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalsaTor.Interfaces;

namespace TalsaTor.Data
{
	/// <remarks />
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class FolderType : PathType
	{
		private PathTypeCollection pathsField;

		private bool hiddenField;

		private bool hiddenFieldSpecified;

		public FolderType()
		{
			Paths = new PathTypeCollection();
		}

		public FolderType(string path) : base(path,"")
		{
			Name = System.IO.Path.GetFileNameWithoutExtension(path);
			Paths = new PathTypeCollection();
		}

		#region Propeties
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("Path", IsNullable=false)]
		public PathTypeCollection Paths {
			get {
				return this.pathsField;
			}
			set {
				this.pathsField = value;
				RaisePropertyChanged("Paths");
			}
		}
		public IEnumerable<FileType> Files { get { return Paths.OfType<FileType>(); } }
        public IEnumerable<FolderType> Folders { get { return Paths.OfType<FolderType>(); } }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
		public bool Hidden {
			get {
				return this.hiddenField;
			}
			set {
				this.hiddenField = value;
				RaisePropertyChanged("Hidden");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HiddenSpecified {
			get {
				return this.hiddenFieldSpecified;
			}
			set {
				this.hiddenFieldSpecified = value;
				RaisePropertyChanged("HiddenSpecified");
			}
		}
		#endregion
		#region Static Methods
		
		public static FolderType LoadDirectories(string baseDirectory, bool recursion = true)
		{
			if (!Directory.Exists(baseDirectory))
				return null;
			var f = new FolderType(baseDirectory);
			foreach (var d in Directory.GetDirectories(baseDirectory))
				// ignore hidden folders
                f.AddFolder(d, recursion);

            foreach (var file in Directory.GetFiles(baseDirectory))
                f.AddFile(file);
			return f;
		}

		public void AddFolder(string path, bool recursion)
		{
            // ignore hidden folders
            if (System.IO.Path.GetFileName(path).StartsWith(".")) return;
            var d = LoadDirectories(path, recursion);
			Paths.Add(d);
		}

		public void AddFile(string path)
		{
            // ignore hidden files
            if (System.IO.Path.GetFileName(path).StartsWith(".")) return;
            Paths.Add(new FileType(path));
        }
		#endregion
		
		protected override PathType OnPreSerialize()
		{
			if (Paths == null || Paths.Count == 0) Paths = null;
			return this;
		}

		protected override void OnPostSerialize()
		{
			if (Paths == null) Paths = new PathTypeCollection();
		}

		protected override PathType OnPostDeserialize()
		{
			if (Paths == null) Paths = new PathTypeCollection();
			return this;
		}
	}
}
