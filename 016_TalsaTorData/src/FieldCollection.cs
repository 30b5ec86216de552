/*
 * A list of named fields that keeps at most one entry per name when filled through Set, Add,
 * AddRange or AddField. Set is the hub: a null value removes the name, a known name goes through
 * Update, and a new name gets a typed field picked by the value's runtime type. Get, Get<T> and
 * GetInternal read values back, unwrapping a ComplexField through its cached object or its XML.
 * CollectionChanged and FieldChanged fire after Set adds or updates a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Data
{
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public class FieldCollection : List<Field>, IFieldCollection
    {
        public FieldCollection() { }
        public FieldCollection(int count) : base(count){}

        /// <summary>
        /// These copying constructors call the base list directly, so they skip Set: duplicate
        /// names are kept and no events fire.
        /// </summary>
        public FieldCollection(IEnumerable<Field> collection) : base(collection) { }

		/// <summary>
		/// Cast&lt;Field&gt; throws InvalidCastException on enumeration if any element is not a
		/// Field.
		/// </summary>
		public FieldCollection(IEnumerable<IField> collection): base(collection.Cast<Field>()){ }
		
        /// <summary>
        /// The event's backing field is marked NonSerialized, so subscribers are not carried along
        /// when the list is serialized.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler CollectionChanged;
        [field: NonSerialized]
        public event EventHandler<string> FieldChanged;

        protected void RaiseCollectionChanged()
        {
	        CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void RaiseFieldChanged(string name)
        {
            FieldChanged?.Invoke(this, name);
        }

        public void AddRange(IEnumerable<IField> collection)
        {
            if (collection == null) throw new ArgumentNullException("collection cannot be null", "collection");
			AddRange(collection.Cast<Field>());
        }
        public void AddRange(IEnumerable<Field> collection)
        {
            if (collection == null) throw new ArgumentNullException("collection cannot be null", "collection");
            // Each field goes through Set, so a name already present is updated in place rather
            // than added again.
            foreach (var f in collection) Set(f);
        }
        public new void Add(Field item)
        {
            if (item == null) throw new ArgumentNullException("item cannot be null", "item");
			// The given instance is not stored; Set builds a new field from its name and Contents,
			// or updates the existing one.
			Set(item);
        }

		public void Set(Field field)
        {
            if (field == null) throw new ArgumentNullException("Field cannot be null", "field");
            Set(field.Name, field.Contents);
        }

		public void Set(string name, object value)
        {
            if (StringHelper.IsNullOrEmpty(name)) throw new ArgumentNullException("Field must have a name", "name");
            // A null value for an unknown name does nothing and raises no event.
            if (!Contains(name) && value==null) return;
            if (value==null)
            {
                Remove(name);
            }
            else if (Contains(name))
            {
                Update(name, value);
            }
            else
            {
                // Types not matched here fall to ComplexField. For example, Set("Amount", 1.5m)
                // stores a decimal as a ComplexField, and enums and chars do the same.
                switch (value)
                {
                    case short v:
                        base.Add(new ShortField(name, v));
                        break;
                    case int v1:
                        base.Add(new IntField(name, v1));
                        break;
                    case long v2:
                        base.Add(new LongField(name, v2));
                        break;
                    case ushort v3:
                        base.Add(new UShortField(name, v3));
                        break;
                    case uint v4:
                        base.Add(new UIntField(name, v4));
                        break;
                    case ulong v5:
                        base.Add(new ULongField(name, v5));
                        break;
                    case float v6:
                        base.Add(new FloatField(name, v6));
                        break;
                    case double v7:
                        base.Add(new DoubleField(name, v7));
                        break;
                    case bool v8:
                        base.Add(new BooleanField(name, v8));
                        break;
                    case string v9:
                        base.Add(new TextField(name, v9));
                        break;
                    case DateTime v10:
                        base.Add(new DateTimeField(name, v10));
                        break;
                    case byte v11:
                        base.Add(new ByteField(name, v11));
                        break;
                    case sbyte v12:
                        base.Add(new SByteField(name, v12));
                        break;
                    case byte[] v13:
                        base.Add(new Base64Field(name, v13));
                        break;
                    case Guid v14:
                        base.Add(new GuidField(name, v14));
                        break;
                    default:
                        base.Add(new ComplexField(name, value));
                        break;
                }

                RaiseCollectionChanged();
                RaiseFieldChanged(name);
            }
        }

        

        /// <summary>
        /// The default is returned only when the name is missing; a present field of another type
        /// still goes through GetInternal's cast and can throw.
        /// </summary>
        public T Get<T>(string name, T defaultValue)
        {
            if (StringHelper.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            var field = Find(x => x.Name == name);
            return field == null ? defaultValue : GetInternal<T>(field);
        }

        public T Get<T>(string name)
        {
            if (StringHelper.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            var field = Find(x => x.Name == name);
            return field != null ? GetInternal<T>(field) : default(T);
        }

        public object Get(string name)
        {
            if (StringHelper.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            var field = Find(x => x.Name == name);
            // ComplexField.Value is only filled by its value constructor or Contents setter, so a
            // ComplexField made with the parameterless constructor yields null here, whereas
            // Get<T> falls back to deserializing the XML.
            return field == null ? null : field is ComplexField ? (field as ComplexField).Value : field.Contents;
        }

        public bool Remove(string name)
        {
            if (StringHelper.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            var field = Find(x => x.Name == name);
            if (field == null) return false;
            // CollectionChanged is raised before the field leaves the list, and FieldChanged is
            // not raised on this path.
            RaiseCollectionChanged();
            return base.Remove(field);
        }

        public IField Find(string name) { return Find(x => x.Name == name); }
        public bool Contains<T>(string name) { return Contains(name, typeof(T)); }
        public bool Contains(string name) { return Find(x => x.Name == name) != null; }

        public bool Contains(string name, Type type)
        {
            if (StringHelper.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            var field = Find(x => x.Name == name);
            // The type must match ContentsType exactly; a base type or interface gives false.
            return field != null && field.ContentsType == type;
        }

        public bool Contains(Predicate<Field> predicate) { return Find(predicate) != null; }

        public IFieldCollection AddField(IField field)
        {
            // Returns this so calls can be chained, and the cast throws if the field is not a
            // Field.
            Add((Field) field); return this;
        }

        public IFieldCollection AddField(string name, object value)
        {
            Set(name, value); return this;
        }

        /// <summary>
        /// Hides List's enumerator so foreach over a FieldCollection variable yields IField.
        /// </summary>
        public new IEnumerator<IField> GetEnumerator() { return base.GetEnumerator(); }

        #region Internal

        public static T GetInternal<T>(Field field)
        {
            // The switch matches on the type's full name, so int? shows as
            // "System.Nullable`1[System.Int32]". Unboxing needs the exact type: Get<long> on a
            // field whose Contents is a boxed int throws InvalidCastException.
            switch (typeof(T).ToString())
            {

                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.UInt16":
                case "System.UInt32":
                case "System.UInt64":
                case "System.Single":
                case "System.Double":
                case "System.Boolean":
                case "System.String":
                case "System.DateTime":
                case "System.Byte":
                case "System.SByte":
                case "System.Byte[]":
                case "System.Guid":
                    return (T)field.Contents;
                case "System.Nullable`1[System.Int16]":
                case "System.Nullable`1[System.Int32]":
                case "System.Nullable`1[System.Int64]":
                case "System.Nullable`1[System.UInt16]":
                case "System.Nullable`1[System.UInt32]":
                case "System.Nullable`1[System.UInt64]":
                case "System.Nullable`1[System.Single]":
                case "System.Nullable`1[System.Double]":
                case "System.Nullable`1[System.Boolean]":
                case "System.Nullable`1[System.DateTime]":
                case "System.Nullable`1[System.Byte]":
                case "System.Nullable`1[System.SByte]":
                    return (T)field.Contents;
                default:
                    var c = field as ComplexField;
                    if (c == null) return (T)field.Contents;
                    // Prefers the cached object and deserializes XmlString into T only when no
                    // object is cached.
                    return c.Value == null ? (T)Serializer.Deserialize(typeof(T), c.XmlString) : (T)c.Value;
            }
        }

        private void Update(string name, object value)
        {
            var field = Find(name) as Field;
            if (field == null) throw new Exception("collection reports field named " + name + " is present but could not be retrieved");

            // An empty string or false counts as removal. So Set("Flag", false) removes an
            // existing "Flag", yet adds a BooleanField holding false when "Flag" is absent.
            if (value == null || (value is string && StringHelper.IsNullOrEmpty((string) value)) || (value is bool && !(bool) value))
            {
                Remove(field);
            }
            else
            {
                // A field can't change type in place; a new type needs Remove and then Set.
                if (field.ContentsType != value.GetType()) throw new ArrayTypeMismatchException("field type does not match new type");
                if (field.Contents == value) return;
                field.Contents = value;
            }
            RaiseCollectionChanged();
            RaiseFieldChanged(name);
        }

        #endregion
    }
}
