using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Data.Interfaces;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.StyleModel
{
   /// <remarks/>
   [Serializable]
   [GeneratedCode("System.Xml", "4.8.4084.0")]
   [DesignerCategory("code")]
   [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
   [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
   [DebuggerDisplay("Name = {Name} ({Path})")]
   [TypeConverter(typeof(ExpandableObjectConverter))]
   [XmlInclude(typeof(PointStyle))]
   [XmlInclude(typeof(XPMPointStyle))]
   [XmlInclude(typeof(FontPointStyle))]
   [XmlInclude(typeof(ShapePointStyle))]
   [XmlInclude(typeof(IconPointStyle))]
   [XmlInclude(typeof(SpritePointStyle))]
   [XmlInclude(typeof(LabelStyle))]
   [XmlInclude(typeof(FillStyle))]
   [XmlInclude(typeof(LinearGradientFillStyle))]
   [XmlInclude(typeof(TextureFillStyle))]
   [XmlInclude(typeof(SolidFillStyle))]
   [XmlInclude(typeof(HatchFillStyle))]
   [XmlInclude(typeof(LineStyle))]
   [XmlInclude(typeof(InternalStyleGroup))]
   [XmlInclude(typeof(StyleGroup))]
   [XmlInclude(typeof(StyleRef))]
   public class Style : Serializable<Style>, ICloneable, IStyle, IDisposable, IEquatable<Style>, IHasLabel, INotifyPropertyChanged
   {
      static int s_ID;
      readonly int m_styleID;

      private string nameField;
      private string labelRefField;
      private string tagsField;
      private string flagsField;
      private bool readOnlyField;
      private bool readOnlyFieldSpecified;
      private bool hiddenField;
      private bool hiddenFieldSpecified;

      /// <remarks/>
      [XmlIgnore]
      public FlagsType FlagList { get; private set; } = new FlagsType('|');
      /// <remarks/>
      [XmlIgnore]
      public FlagsType TagList { get; private set; } = new FlagsType('|');

      protected Style(int id) => m_styleID = id;
      public Style() => m_styleID = s_ID = s_ID + 1;
      public Style(string name) : this() => Name = name;
      public Style(Style style) : this()
      {
         Name = style.Name;
         LabelRef = style.LabelRef;
         TagList = new FlagsType(style.TagList);
         FlagList = new FlagsType(style.FlagList);
      }

      public static Style Empty => new Style(0);

      [XmlIgnore] internal LabelStyle CachedLabel { get; set; }
      [XmlIgnore] public virtual string Path
      {
         get
         {
            var s = Name;
            for (var g = Parent; g != null; g = g.Parent) if (!g.Name.IsNullOrEmpty()) s = $"{g.Name}.{s}";
            return s;
         }
      }

      [XmlIgnore] public object CachedStyle { get; set; }

      [XmlIgnore, Browsable(false)]
      public IStyleGroup Parent { get; internal set; }
      public override Style Clone() => FromXml(ToXml());
      public T Clone<T>() where T : Style => FromXml(ToXml()) as T;

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      protected virtual void Dispose(bool disposing) { if (disposing) { } }
      ~Style() { Dispose(false); }
      internal void PostDeserialize()
      {
         FlagList = new FlagsType(Flags, '|');
         TagList = new FlagsType(Tags, '|');
         OnPostDeserialize();
      }
      internal virtual void PreSerialize()
      {
         Flags = FlagList?.ToString();
         Tags = TagList?.ToString();
         if (Tags.IsNullOrEmpty()) Tags = null;
         if (Flags.IsNullOrEmpty()) Flags = null;
         OnPreSerialize();
      }
      internal void PostSerialize()
      {
         FlagList = new FlagsType(Flags, '|');
         TagList = new FlagsType(Tags, '|');
         OnPostSerialize();
      }
      protected override void OnPostSerialize() { }

      public virtual bool IsEmpty() => GetType().ToString() == "TalsaTor.Data.Style" || m_styleID == 0;
      public virtual bool IsTransparent() => false;

      public virtual LabelStyle GetLabelStyle()
      {
         var label = this as LabelStyle;
         return label ?? Parent?.Resolve<LabelStyle>(LabelRef);
      }
      public override bool Equals(object obj) => Equals(obj as Style);
      public override bool Equals(Style other)
      {
         if (other == null) return false;
         else if (other == this) return true;
         else return other.m_styleID == m_styleID;
      }
      public override int GetHashCode() => m_styleID.GetHashCode();

      public event PropertyChangedEventHandler PropertyChanged;
      protected void RaisePropertyChanged(string propertyName)
      {
         var changed = PropertyChanged;
         if (changed != null)
         {
            changed(this, new PropertyChangedEventArgs(propertyName));
         }
      }

#pragma warning disable 1591

      /// <remarks/>
      [XmlAttribute()]
      public string Name
      {
         get
         {
            return this.nameField;
         }
         set
         {
            this.nameField = value;
            this.RaisePropertyChanged("Name");
         }
      }

      /// <remarks/>
      [XmlAttribute()]
      public string LabelRef
      {
         get
         {
            return this.labelRefField;
         }
         set
         {
            this.labelRefField = value;
            this.RaisePropertyChanged("LabelRef");
         }
      }

      /// <remarks/>
      [XmlAttribute()]
      public string Tags
      {
         get
         {
            return this.tagsField;
         }
         set
         {
            this.tagsField = value;
            this.RaisePropertyChanged("Tags");
         }
      }

      /// <remarks/>
      [XmlAttribute()]
      public string Flags
      {
         get
         {
            return this.flagsField;
         }
         set
         {
            this.flagsField = value;
            this.RaisePropertyChanged("Flags");
         }
      }

      /// <remarks/>
      [XmlAttribute()]
      public bool ReadOnly
      {
         get
         {
            return this.readOnlyField;
         }
         set
         {
            this.readOnlyField = value;
            this.RaisePropertyChanged("ReadOnly");
         }
      }

      /// <remarks/>
      [XmlIgnore]
      public bool ReadOnlySpecified
      {
         get
         {
            return this.readOnlyFieldSpecified;
         }
         set
         {
            this.readOnlyFieldSpecified = value;
            this.RaisePropertyChanged("ReadOnlySpecified");
         }
      }

      /// <remarks/>
      [XmlAttribute()]
      public bool Hidden
      {
         get
         {
            return this.hiddenField;
         }
         set
         {
            this.hiddenField = value;
            this.RaisePropertyChanged("Hidden");
         }
      }

      /// <remarks/>
      [XmlIgnore]
      public bool HiddenSpecified
      {
         get
         {
            return this.hiddenFieldSpecified;
         }
         set
         {
            this.hiddenFieldSpecified = value;
            this.RaisePropertyChanged("HiddenSpecified");
         }
      }
   }


#pragma warning restore 1591
}
