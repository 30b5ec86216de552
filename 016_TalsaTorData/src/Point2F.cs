/*
 * A pair of floats with change notification, used as a pixel offset. The two + operators add it to
 * a PointFType or a PointF and return a new point, without assigning to either operand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using TalsaTor.Geographic;

namespace TalsaTor.Data
{
    /// <summary>
    /// A screen offset in pixels; added to a screen point it moves that point.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Point2F : INotifyPropertyChanged
    {
        private float xField;
        private float yField;

        public Point2F() { }

        public Point2F(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// A null source gives the offset (0, 0).
        /// </summary>
        public Point2F(Point2F other) : this(other?.X ?? 0, other?.Y ?? 0) { }

        [XmlAttribute]
        public float X
        {
            get => xField;
            set { xField = value; RaisePropertyChanged("X"); }
        }

        [XmlAttribute]
        public float Y
        {
            get => yField;
            set { yField = value; RaisePropertyChanged("Y"); }
        }

        public static PointFType operator +(PointFType point, Point2F offset) => new PointFType(point.X + offset.X, point.Y + offset.Y);

        /// <summary>
        /// For example, (10, 20) plus an offset of (3, -2) gives (13, 18).
        /// </summary>
        public static PointF operator +(PointF point, Point2F offset) => new PointF(point.X + offset.X, point.Y + offset.Y);

        public override string ToString() => $"({X}, {Y})";

        /// <summary>
        /// The attribute targets the event's backing field, so binary serialization leaves out the
        /// subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
