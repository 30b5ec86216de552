using System.Collections.Generic;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Data
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Configuration")]
    public class ActionTypeCollection : List<ActionType>{
    }
}
