/*
 * List types that serialize under the TalsaTor Data XML namespace. FeatureCollection passes the
 * serialization lifecycle hooks to each feature in list order and converts to and from XML through
 * Serializer.
 */
using System;
using System.Collections.Generic;
using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeaturesV1
{
    /// <summary>
    /// Serialized under the TalsaTor Data namespace so attachment lists match the namespace used
    /// by the feature types.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public class AttachmentCollection: List<Attachment>
    {
        public AttachmentCollection()
        {

        }

    }

    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public class StyleCollection : List<Style>
    {
        public StyleCollection()
        {

        }
    }

    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public class FeatureCollection : List<Feature>
    {
        public FeatureCollection()
        {

        }

        public FeatureCollection(int capacity) : base(capacity)
        {
        }

        public FeatureCollection(IEnumerable<Feature> list) : base(list)
        {
        }

        /// <summary>
        /// PreSerialize prepares each feature before serializing, and PostSerialize is meant to run
        /// after it.
        /// </summary>
        public void PreSerialize()
        {
            this.ForEach(x => x.PreSerialize());
        }

        public void PostDeserialize()
        {
            this.ForEach(x => x.PostDeserialize());
        }

        public void PostSerialize()
        {
            this.ForEach(x => x.PostSerialize());
        }

        public string ToXml()
        {
            // ToXml runs PreSerialize on every feature but not PostSerialize. After it returns,
            // the features stay in their pre-serialized state until PostSerialize is called.
            this.ForEach(x => x.PreSerialize());

            // These map the prefixes tnd, tng and xsi to their namespaces in the output.
            var xns = new System.Xml.Serialization.XmlSerializerNamespaces();
            xns.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
            xns.Add("tng", "http://PrideLix.ca/TalsaTor/Geographic");
            xns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");

            var xml = Serializer.Serialize(this, xns);


            return xml;
        }

        public static FeatureCollection FromXml(string xmlString)
        {
            // A null or empty string yields an empty collection instead of a deserialization
            // error.
            if (string.IsNullOrEmpty(xmlString))
                return new FeatureCollection();

            // PostDeserialize is not called here, so callers must invoke it on the result.
            var xml = Serializer.Deserialize<FeatureCollection>(xmlString);

            return xml;
        }

       
    }
}
