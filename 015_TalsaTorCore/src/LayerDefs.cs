/*
 * Holds two fixed GUID-form strings identifying the empty layer and the base layer. Being const,
 * their values are compiled into callers.
 */
using System.Drawing.Design;
using TalsaTor.Common;
using TalsaTor.Data;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public static class LayerDefs
    {
        public const string EMPTY_LAYER_ID = "5BD9FBA5-4673-4108-988E-F7EE83BC6380";
        public const string BASE_LAYER_ID = "FC42C2AA-E438-4cb0-BF8C-F74393523E99";
    }
}
