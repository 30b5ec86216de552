/*
 * Holds a named group of styles and sub-groups and keeps each member's Parent pointing at the
 * group that holds it. AddStyle sets Parent when a member is added, and Remove clears it only
 * after a successful removal. The copy constructor clones every member into a fresh collection.
 * The serialization hooks pass pre- and post-serialize calls down to the collection, and members
 * are linked back to the group after loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.StyleModel
{
   /// <summary>
   /// A named group of styles and sub-groups; each member's Parent is the group, so its Path is
   /// the dotted chain of group names.
   /// </summary>
   [Serializable]
   [DesignerCategory("code")]
   [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
   [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
   [DebuggerDisplay("Name = {Name} ({Path}) Count = {Collection.Count}")]
   [TypeConverter(typeof(ExpandableObjectConverter))]
   [XmlInclude(typeof(InternalStyleGroup))]
   public class StyleGroup : Style, IStyleGroup, ICloneable
   {
      private StyleCollection collectionField;
      private string descriptionField;

      /// <summary>
      /// Starts with an empty collection, so AddStyle and IsEmpty work on a new group; the name
      /// constructor chains here too.
      /// </summary>
      public StyleGroup() => Collection = new StyleCollection();

      public StyleGroup(string name) : this() => Name = name;

      /// <summary>Deep copy of the group and its members</summary>
      public StyleGroup(StyleGroup group) : base(group)
      {
         // A fresh collection, so the copy shares no list with the source; AddStyle gives each
         // cloned member the copy as its Parent.
         Collection = new StyleCollection();
         Description = group.Description;
         ReadOnly = group.ReadOnly;
         foreach (var style in group.Collection) AddStyle(style.Clone());
      }

      public StyleGroup(IEnumerable<Style> styles) : this()
      {
         // Each style's Parent moves to this group; null entries are skipped by AddStyle.
         foreach (var style in styles) AddStyle(style);
      }

      [XmlArrayItem(IsNullable = false)]
      public StyleCollection Collection
      {
         get => collectionField;
         // Assigning a collection does not set its members' Parent; only AddStyle and
         // OnPostDeserialize do that.
         set { collectionField = value; RaisePropertyChanged("Collection"); }
      }

      [XmlAttribute]
      public string Description
      {
         get => descriptionField;
         set { descriptionField = value; RaisePropertyChanged("Description"); }
      }

      IEnumerable<IStyle> IStyleGroup.Collection => Collection;

      /// <summary>Adds the style and returns this group, so adds can be chained</summary>
      public StyleGroup AddStyle(Style style)
      {
         // A null style is ignored, and the Add overloads rely on this: an IStyle that is not a
         // Style casts to null and is dropped without error.
         if (style == null) return this;
         style.Parent = this;
         Collection.Add(style);
         return this;
      }

      public void Add(IStyle style) => AddStyle(style as Style);

      public void Add(IStyleGroup style) => AddStyle(style as Style);

      public bool Remove(IStyle style)
      {
         // Returns false when the style is not a Style or is not in the collection; Parent is
         // cleared only after a real removal.
         if (!(style is Style s) || !Collection.Remove(s)) return false;
         s.Parent = null;
         return true;
      }

      public bool Remove(IStyleGroup style) => Remove((IStyle)style);

      /// <summary>The member of type T with the name, or null</summary>
      public T FindStyle<T>(string name) where T : class, IStyle => Collection.OfType<T>().FirstOrDefault(x => x.Name == name);

      /// <summary>
      /// A null collection counts as empty.
      /// </summary>
      public override bool IsEmpty() => Collection == null || Collection.Count == 0;

      /// <summary>
      /// All is true on an empty sequence, so an empty group is transparent, while a group with a
      /// null collection is not.
      /// </summary>
      public override bool IsTransparent() => Collection != null && Collection.All(x => x.IsTransparent());

      object ICloneable.Clone() => Clone();

      /// <summary>
      /// Hides the base Clone so callers get a StyleGroup; the ICloneable Clone above returns the
      /// same deep copy.
      /// </summary>
      public new StyleGroup Clone() => new StyleGroup(this);

      protected override Style OnPreSerialize()
      {
         // Members are prepared before the group's own base step.
         Collection?.PreSerialize();
         return base.OnPreSerialize();
      }

      protected override void OnPostSerialize()
      {
         Collection?.PostSerialize();
         base.OnPostSerialize();
      }

      protected override Style OnPostDeserialize()
      {
         // Guards against a load that left the collection null.
         if (Collection == null) Collection = new StyleCollection();
         // Members are linked back to this group before the collection's own post-deserialize step
         // runs, so that step sees each member's Parent already set.
         Collection.ForEach(x => x.Parent = this);
         Collection.PostDeserialize();
         return base.OnPostDeserialize();
      }
   }

   /// <summary>A style group the program keeps for itself</summary>
   [Serializable]
   [DesignerCategory("code")]
   [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
   [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
   public class InternalStyleGroup : StyleGroup
   {
   }
}
