/*
 * Clipboard format names taken from the full type names of Layer and Feature.
 */
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public static class ClipboardDataTypes
    {

        public static string Layer = typeof(Layer).ToString();

        public static string Feature = typeof(Feature).ToString();
    }
}
