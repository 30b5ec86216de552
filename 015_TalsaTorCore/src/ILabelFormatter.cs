/*
 * Contract for a label formatter that exposes display text and a tag, formats text for a feature
 * at an index, and detects or extracts tags.
 */
using TalsaTor.Common;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public interface ILabelFormatter
    {
        string Display { get; }
        string Tag { get; }
        string Format(string text, IFeature feature, int index);
        bool HasTag(string text);
        string GetTag(string text);
    }
}
