using System;
using System.Xml.Serialization;

namespace PrideLix.Licence
{
    /// <summary>
    /// The licensed options carried by a <see cref="Licence"/>.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix/PrideLix.Licence/Licence")]
    public class LicenceDataType
    {
        public LicenceDataType() => Options = new OptionTypeCollection();

        public OptionTypeCollection Options { get; set; }
    }
}
