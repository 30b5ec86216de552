/*
 * A plain list of PageSizeType values that XML serialization writes under the page-size namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalsaTor.Data
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/PageSize")]
    public class PageSizeTypeCollection : List<PageSizeType> { }

} // namespace
