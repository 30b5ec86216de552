/*
 * Feature that holds an ID, a name, extents and a raw byte payload behind the IFeature interface.
 * Nearly all behaviour is empty or constant: editing, drawing, selection, projection and point
 * changes do nothing, and it reports itself as read-only and never hidden.
 */
using System;
using System.Collections.Generic;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Data.FeatureModel
{
    public class TileFeature : IFeature
    {
        public TileFeature()
        {
        }

        public TileFeature(Guid id, string name, Extents extents, byte[] data)
        {
            this.ID = id;
            // The name is prefixed with the ID. For a name of "roads" it becomes the Guid text
            // followed by "-roads". A null name leaves just the Guid and the dash.
            this.Name = $"{ID}-{name}";
            this.Extents = extents;
            this.Data = data;
        }

        /// <summary>
        /// This is a get-only property, so only the four-argument constructor can set it. The
        /// parameterless constructor leaves it null.
        /// </summary>
        public byte[] Data { get; }
        public IGeometry Geometry { get; set; }
        public IStyle Style { get; set; }
        public IFieldCollection Fields { get; set; }

        /// <summary>
        /// Reading Points throws, so code that walks the points of any feature has to skip tiles.
        /// </summary>
        public IReadOnlyList<IPointD> Points => throw new NotSupportedException();

        public IStyle CachedStyle { get; set; }
        public string Type => "";
        public string StyleRef => "";
        public string Text { get; set; }
        public Coordinate Location => null;
        public bool ReadOnly => true;
        public object Tag { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        public Extents Extents { get; set; }
        public ItemState State { get; set; }
        public bool IsSelected { get; set; }
        public bool IsEditing { get; set; }
        public bool IsDrawing { get; set; }
        public bool Hidden => false;
        public string SRS => null;

        public void Add(IPointD point)
        {

        }

        /// <summary>
        /// Clone returns null rather than a copy.
        /// </summary>
        public object Clone()
        {
            return null;
        }

        public void Draw(bool val)
        {
        }

        public void Edit(bool val)
        {
        }

        public bool Equals(IFeature other)
        {
            // This returns false even when a tile is compared with itself.
            return false;
        }

        public bool Hit(IPointD projected, double threshold)
        {
            // A tile is never reported as hit, so hit testing cannot pick it.
            return false;
        }

        public void InsertAt(IPointD point, int index = 0)
        {
        }

        public void Move(IPointD point)
        {
        }

        public void MoveAt(IPointD point, int index = 0)
        {
        }

        public void Project(IProjection projection)
        {
        }

        public void RemoveAt(int index)
        {
        }

        public void Select()
        {
        }

        public string ToXml()
        {
            // ToXml produces null rather than any XML.
            return null;
        }

        public void Unselect()
        {
        }
    }
}
