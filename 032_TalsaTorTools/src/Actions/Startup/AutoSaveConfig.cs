using System;
using System.Xml;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Tools.Actions.Startup
{
    /// <summary>
    /// Configuration of the <see cref="AutoSave"/> plugin.
    /// </summary>
    public class AutoSaveConfig : Serializable<AutoSaveConfig>
    {
        public AutoSaveConfig() : this(TimeSpan.FromSeconds(60))
        {
        }

        public AutoSaveConfig(TimeSpan saveFrequency) => SaveFrequency = saveFrequency;

        /// <summary>
        /// Time between two saves of the modified maps.
        /// </summary>
        [XmlIgnore]
        public TimeSpan SaveFrequency { get; set; }

        /// <summary>
        /// <see cref="SaveFrequency"/> as an XML duration, e.g. PT1M.
        /// </summary>
        [XmlAttribute(nameof(SaveFrequency))]
        public string SaveFrequencyXml
        {
            get => XmlConvert.ToString(SaveFrequency);
            set => SaveFrequency = XmlConvert.ToTimeSpan(value);
        }
    }
}
