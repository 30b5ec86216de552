/*
 * Map document contract: it is named, typed and taggable, and exposes extents, a viewport, a
 * projection, layers, fields, attachments and styles. It also raises property-change
 * notifications.
 */
using System;
using System.ComponentModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Interfaces
{
    public interface IMap : IIDBase, IMetaData, IHistory, IHasStyle, ILayerContainer, INotifyPropertyChanged, IEquatable<IMap>, ICloneable
    {
        String Name { get; set; }
        String Description { get; set; }

        String Type { get; set; }
        object Tag { get; set; }

        Extents Extents { get; }
        IMetaData MetaData { get; }

        ILayerCollection Layers { get; }

        IProjection Projection { get; }
        IStyleManager StyleManager { get; set; }
        IFieldCollection Fields { get; }
        IPathCollection Attachments { get; }
        Extents Viewport { get; set; }

        /// <summary>
        /// Nullable, so callers must handle null as well as true and false.
        /// </summary>
        bool? IsReadOnly { get; }
        /// <summary>
        /// Hides ICloneable.Clone so that callers get an IMap, while an implementer still supplies
        /// the object-returning Clone as well.
        /// </summary>
        new IMap Clone();
        Distance GetAltitude(Coordinate coordinate);

        void Terminate();
    }
}
