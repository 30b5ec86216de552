/*
 * An XML-serializable list of FolderType in the data namespace, adding nothing to List<FolderType>
 * behaviour.
 */
namespace TalsaTor.Data
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    #endregion

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public class FolderTypeCollection : List<FolderType>
    {
        public FolderTypeCollection()
        {
        }
    }
}
