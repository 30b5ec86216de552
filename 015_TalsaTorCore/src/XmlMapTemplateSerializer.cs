using TalsaTor.Core.Properties;

namespace TalsaTor.Core
{
    /// <summary>Serializes the map template.</summary>
    public class XmlMapTemplateSerializer : XmlMapSerializer
    {
        /// <summary>Name of the serializer.</summary>
        public override string Name => Resources.ExtMapTemplate_Description;

        /// <summary>Extension for the output.</summary>
        public override string Extension => Resources.ExtMapTemplate;
    }
}
