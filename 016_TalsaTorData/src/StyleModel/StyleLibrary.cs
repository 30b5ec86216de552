using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Data.Interfaces;
using TalsaTor.Interfaces;


namespace TalsaTor.Data.StyleModel
{
#pragma warning disable 1591

   /// <remarks/>
   [Serializable]
   [GeneratedCode("System.Xml", "4.8.4084.0")]
   [DesignerCategory("code")]
   [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
   [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable=true)]
   [TypeConverter(typeof(ExpandableObjectConverter))]
   public class StyleLibrary : SingletonBase<StyleLibrary>, IStyleManager, INotifyPropertyChanged
   {
      [XmlIgnore] public Common.FontManager Fonts => Singleton<FontManager>.Instance;
      [XmlIgnore] public SymbolCache Symbols => Singleton<SymbolCache>.Instance;

      protected override XmlSerializerNamespaces Namespaces
      {
         get
         {
            var xmlns = new XmlSerializerNamespaces();
            xmlns.Add("tns", "http://PrideLix.ca/TalsaTor/Data/Style");
            xmlns.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
            xmlns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            return xmlns;
         }
      }

      private FolderTypeCollection foldersField;
      private StyleGroup rootField;
      
      [XmlArrayItem("Folder", Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = false)]
      public FolderTypeCollection Folders
      {
         get
         {
            return this.foldersField;
         }
         set
         {
            this.foldersField = value;
            this.RaisePropertyChanged("Folders");
         }
      }

      /// <remarks/>
      public StyleGroup Root
      {
         get
         {
            return this.rootField;
         }
         set
         {
            this.rootField = value;
            this.RaisePropertyChanged("Root");
         }
      }

      public StyleLibrary()
      {
         Folders = new FolderTypeCollection();
         Root = new StyleGroup();
      }

      internal Style FindStyle(string name)
      {
         if (name.IsNullOrEmpty()) return Style.Empty;

         var styleName = GetStyleName(name);
         var categoryName = GetCategoryName(name);
         var style = default(Style);
         if (categoryName.IsNullOrEmpty())
         {
            style = Root.Collection.FirstOrDefault(x => x.Name == styleName);
            if (style.IsNullOrEmpty())
               style = SearchStack(styleName) as Style;
         }
         else
         {
            var group = FindGroup(categoryName);
            style = group?.FindStyle<Style>(styleName);
         }
         return style;
      }

      protected override StyleLibrary OnCreated()
      {
         var library = default(StyleLibrary);
         var file = FileName;
         if (!Directory.Exists(Path.GetDirectoryName(file))) Directory.CreateDirectory(Path.GetDirectoryName(file));
         if (!File.Exists(file))
         {
            library = FromXml(Properties.Resources.StyleLibrary);
            library.ToFile(file);
         }
         else
         {
            library = FromFile(file);
         }
         return library;
      }

      protected override StyleLibrary OnPreSerialize()
      {
         Root.PreSerialize();
         Folders.ForEach(x => x.PreSerialize());
         return this;
      }
      protected override void OnPostSerialize() {
         base.OnPostSerialize();
         Root.PostSerialize();
         Folders.ForEach(x => x.PostSerialize());
      }

      protected override StyleLibrary OnPostDeserialize()
      {
         Root.PostDeserialize();
         Folders.ForEach(x => x.PostDeserialize());
         Fonts.LoadDirectory(GetFolder("Fonts"));
         Symbols.IconDir = GetFolder("Icons");
         Symbols.CacheDir = GetFolder("Cache");
         return base.OnPostDeserialize();
      }

      internal static string GetCategoryName(string name)
      {
         var index = name.LastIndexOf('.');
         return index == (-1) || index == 0 ? string.Empty : name.SubString(0, index).TrimStart('.');
      }
      internal static string GetStyleName(string name) => name.Split('.').LastOrDefault();

      static string FileName
      {
         get
         {
            if (Configuration.Current.Settings.DefaultStyleFileName.IsNullOrEmpty())
               Configuration.Current.Settings.DefaultStyleFileName = @"{CommonApplicationData}\StyleLibrary.xml";
            return Paths.Expand(Configuration.Current.Settings.DefaultStyleFileName);
         }
      }

      IStyleGroup IStyleManager.Root => Root;

      public static StyleLibrary Load(string file = "") => StyleLibrary.FromFile(Paths.Expand(file.IsNullOrEmpty() ? FileName : file));
      public string GetFolder(string name) => System.IO.Path.GetFullPath(Paths.Expand(Folders?.FirstOrDefault(x => x.Name == name)?.Path));
      public void Save(string file = "")
      {
         var theFile = file.IsNullOrEmpty() ? FileName : file;
         if (theFile.IsNullOrEmpty()) { Trace.TraceError($"StyleLibrary.Save: Error, file name is null"); return; }
         Trace.TraceInformation("StyleLibrary.Save: Saving Style Library to \"{0}\"", theFile);
         ToFile(theFile);
      }

      public IStyleGroup FindGroup(string name)
      {
         if (name.IsNullOrEmpty()) return null;

         var chain = name.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
         IStyleGroup group = Root;
         foreach (var part in chain)
         {
            group = group.Collection.OfType<IStyleGroup>().FirstOrDefault(x => x.Name == part);
            if (group == null) return null;
         }
         return group;
      }
      public T FindStyle<T>(string name) where T : class, IStyle
      {
         if (name.IsNullOrEmpty()) return null;
         var style = FindStyle(name);
         if (style == null) return null;
         return style as T;
      }
      public Style Resolve(StyleRef reference)
      {
         if (reference.IsNullOrEmpty()) return Style.Empty;
         else if (reference.Cached != null) return reference.Cached;
         else return reference.Cached = FindStyle(reference.Dereference());
      }
      public T Resolve<T>(StyleRef reference) where T : class, IStyle
      {
         if (reference.IsNullOrEmpty()) return default(T);
         else if (reference.Cached != null) return reference.Cached as T;
         else
         {
            var style = FindStyle(reference.Dereference()) as T;
            reference.Cached = style as Style;
            return style;
         }
      }
      public Style Resolve(IStyle style) => style is StyleRef ? Resolve(style as StyleRef) : style as Style;
      IStyle IStyleManager.Resolve(IStyle style) => Resolve(style as Style);

      readonly List<IStyleGroup> s_stack = new List<IStyleGroup>();
      public IStyle SearchStack(string name)
      {
         var found = default(IStyle);
         foreach(var group in s_stack)
         {
            found = group.Collection.FirstOrDefault(x => x?.Name == name);
            if (found != null) break;
         }
         return found;
      }
      public void Push(IStyleGroup group, string name = "")
      {
         var pushed = group ?? new StyleGroup(name);
         if (pushed.Name.IsNullOrEmpty()) pushed.Name = name;
         if (!pushed.Name.IsNullOrEmpty() && pushed.Name.Contains(".")) pushed.Name = pushed.Name.Replace(".", " ");
         s_stack.Add(pushed);
      }
      public void Pop() { s_stack.RemoveAt(s_stack.Count - 1); }


      public event PropertyChangedEventHandler PropertyChanged;
      protected void RaisePropertyChanged(string propertyName)
      {
         var changed = PropertyChanged;
         if (changed != null)
         {
            changed(this, new PropertyChangedEventArgs(propertyName));
         }
      }
   }

#pragma warning restore 1591
}
