/*
 * A list of Table objects serialized under the table namespace. It can start empty, copy any
 * sequence of tables, or start with a capacity, which sets no count.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalsaTor.Data
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Table")]
    public class TableCollection : List<Table>
    {
        public TableCollection()
        { }
        public TableCollection(IEnumerable<Table> tables) : base(tables)
        { }
        public TableCollection(int count) : base(count)
        { }
    }

}
