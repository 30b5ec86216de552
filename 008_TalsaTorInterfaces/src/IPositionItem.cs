/*
 * Read-only position record with source, key, sequence, a nullable timestamp, a coordinate, an
 * accuracy and extra XML.
 */
using System;
using System.Xml;
using TalsaTor.Geographic;

namespace TalsaTor.Interfaces
{
    public interface IPositionItem : IIDBase
    {
        String Type { get; }
        String Source { get; }
        String Key { get; }
        String Sequence { get; }
        DateTime? Timestamp { get; }
        Coordinate Position { get; }
        PointDType Accuracy { get; }
        XmlElement Any { get; }
    }
}
