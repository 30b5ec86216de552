/*
 * Holds a named list of rows for XML storage and passes the serialize hooks down to each row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TalsaTor.Data
{
    /// <summary>
    /// A named table of rows, kept in a <see cref="Database"/>.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Table")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Table", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Table
    {
        [XmlArrayItem("Row", IsNullable = false)]
        public List<Row> Rows { get; set; } = new List<Row>();

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Rows may be null here; the null-conditional operator skips the step.
        /// </summary>
        internal void PreSerialize() => Rows?.ForEach(x => x.PreSerialize());

        internal void PostDeserialize()
        {
            // A load can leave Rows null; it is replaced with an empty list before each row gets
            // its post-deserialize call.
            if (Rows == null) Rows = new List<Row>();
            Rows.ForEach(x => x.PostDeserialize());
        }
    }
}
