using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TalsaTor.Common;
using Field = TalsaTor.Data.Field;

namespace TalsaTor.Data
{
    [System.Diagnostics.DebuggerDisplay("Type={Type} Name={Name} ({Count})")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Row<T> : Row
    {
        /// <summary>
        /// default constructor that sets Type to the item type of this row.
        /// </summary>
        public Row()
        {
            this.Type = typeof(T).ToString();
            // Type holds typeof(T).ToString(), such as "System.Int32". RowHelper.CreateRow and
            // ParseValue both rely on that form.
            this.Items = new List<T>();
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="row"></param>
        public Row(Row row) : this()
        {
            // The source row must hold the same element type. Its values are copied from its
            // Items when it has them, else rebuilt from its Text.
            if (this.Type != row.Type)
                throw new Exception("Type mismatch");
            Row<T> typed = row as Row<T>;
            this.Items = typed != null && typed.Items != null ? new List<T>(typed.Items) : RowHelper.ParseValues<T>(row.Text);
        }

        public Row(string name) : this()
        {
            this.Name = name;
        }

        public Row(string name, IEnumerable<T> collection) : this()
        {
            this.Name = name;
            this.Items = new List<T>(collection);
        }

        /// <summary>
        /// gets the item at the index.
        /// </summary>
        [XmlIgnore]
        public T this[int key]
        {
            get { return this.Get<T>(key); }
            set { this.Set<T>(key, value); }
        }

        /// <summary>
        /// Items is left out of XML. Text carries the values, so the two must be synced around
        /// serialization.
        /// </summary>
        [XmlIgnore]
        public List<T> Items { get; set; } = null;

        public override int Count
        {
            // Items has a public setter and can be null, so Count reports zero then.
            get { return Items == null ? 0 : Items.Count; }
        }

        public void Add(T value)
        {
            this.Items.Add(value);
        }

        internal override void PreSerialize()
        {
            // Example: items 1, 2, 3 are stored as "1,2,3,".
            this.Text = RowHelper.SaveValues(this.Items);
        }

        internal override void PostDeserialize()
        {
            this.Items = RowHelper.ParseValues<T>(this.Text);
        }
    }
}
