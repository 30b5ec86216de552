/*
 * Keeps an ordered list of styles and passes each serialization stage on to every style in it, in
 * list order.
 */
#region using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TalsaTor.Interfaces;

#endregion

namespace TalsaTor.Data.StyleModel {

    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    public class StyleCollection : List<Style> {

        public StyleCollection() : base() {
        }

        public StyleCollection(int capacity) : base(capacity) {
        }

        public StyleCollection(IEnumerable<Style> collection) : base(collection) {
        }

        /// <summary>
        /// Cast throws if any element is not a Style, because the base constructor enumerates the
        /// sequence immediately.
        /// </summary>
        public StyleCollection(IEnumerable<IStyle> collection) : base(collection.Cast<Style>()) {
        }

        internal void PreSerialize() {
            ForEach(s => s.PreSerialize());
        }

        internal void PostDeserialize() {
            ForEach(s => s.PostDeserialize());
        }

        internal void PostSerialize() {
            ForEach(s => s.PostSerialize());
        }

        public void Add(IStyle style) {
            // The as cast adds a null entry for an IStyle that is not a Style.
            base.Add(style as Style);
        }
    }    
}
