/*
 * Keeps a map view's world-coordinate Extents and its screen-pixel Bounds in step, and builds the
 * matrices that convert points between them. Each change to Extents, Bounds or Resolution widens
 * the extents to the screen's aspect ratio and then rebuilds the transform. A change to Angle
 * rebuilds only the transform. Property setters raise PropertyChanged and ViewportChanged, but
 * Offset changes the view without raising either. Panning with Transform and zooming with
 * Resolution both keep working from the current Center.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class Viewport : IViewport, INotifyPropertyChanged
    {
        private Extents m_extents;
        private RectangleF m_bounds;
        private MatrixD m_transform = new MatrixD();
        private MatrixD m_inverseTransform = new MatrixD();
        private double m_angle;

        public Viewport()
        {
        }

        /// <summary>
        /// Extents is assigned while Bounds is still empty, so its Update skips the aspect step.
        /// The transform is rebuilt last because m_angle is only copied after the Bounds setter has
        /// already used an angle of zero.
        /// </summary>
        public Viewport(IViewport viewport)
        {
            Extents = viewport.Extents?.Clone();
            Bounds = viewport.Bounds;
            m_angle = viewport.Angle;
            CalculateTransform(m_angle);
        }

        public Viewport(Extents extents, RectangleF bounds)
        {
            Extents = extents;
            Bounds = bounds;
            Update();
        }

        public Viewport(Extents extents, SizeF size)
        {
            Extents = extents;
            Bounds = new RectangleF(new PointF(0, 0), size);
            Update();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler ViewportChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            ViewportChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Translating by the top edge (Y + Height) and then scaling Y by a negative factor puts
        /// the world's top edge at pixel row 0, with Y growing downward. A non-zero angle rotates
        /// about the centre of the bounds. On an early return both matrices keep their previous
        /// values.
        /// </summary>
        private void CalculateTransform(double angle = 0)
        {
            if (m_bounds.Width == 0 || m_bounds.Height == 0) return;
            if (m_extents.IsNullOrEmpty()) return;

            m_transform = new MatrixD();
            m_transform.Translate(-m_extents.X, -m_extents.Y - m_extents.Height);
            m_transform.Scale(m_bounds.Width / m_extents.Width, -m_bounds.Height / m_extents.Height);
            m_transform.Translate(m_bounds.X, m_bounds.Y);
            if (angle != 0)
            {
                m_transform.Translate(-m_bounds.Width / 2, -m_bounds.Height / 2);
                m_transform.Rotate(angle);
                m_transform.Translate(m_bounds.Width / 2, m_bounds.Height / 2);
            }
            m_inverseTransform = m_transform.Inverse();
        }

        /// <summary>
        /// Only ever enlarges the extents, never crops them, and mutates the Extents object in
        /// place, including one a caller passed to the setter. For example, with bounds 200x100
        /// (aspect 2) and extents 100x100 (aspect 1), the first branch passes 50, half of the
        /// 100-unit shortfall, as the horizontal inflation.
        /// </summary>
        private void CalculateAspect()
        {
            if (m_bounds.Width == 0 || m_bounds.Height == 0) return;
            if (m_extents.IsNullOrEmpty()) return;

            var viewAspect = (double)m_bounds.Width / m_bounds.Height;
            if (double.IsNaN(viewAspect)) return;//maybe a blank viewport
            var extentAspect = Extents.Width / Extents.Height;
            if (Math.Abs(viewAspect - extentAspect) < 1e-11) return;
            if (viewAspect > extentAspect)
                m_extents.Inflate(((viewAspect * m_extents.Height) - m_extents.Width) / 2, 0);
            else
                m_extents.Inflate(0, ((m_extents.Width / viewAspect) - m_extents.Height) / 2);
        }

        private void Update()
        {
            CalculateAspect();
            CalculateTransform(m_angle);
        }

        /// <summary>
        /// The value is world units per pixel. With a width of 800 and a value of 0.5, halfWidth is
        /// 200, so the extents become 400 units wide around the old centre. The centre is read into
        /// locals first because it derives from the edges that are overwritten next.
        /// </summary>
        private void SetResolution(double value)
        {
            var halfWidth = Bounds.Width * value * 0.5;
            var halfHeight = Bounds.Height * value * 0.5;
            var centerX = Center.X;
            var centerY = Center.Y;

            Extents.Bottom = centerY - halfHeight;
            Extents.Left = centerX - halfWidth;
            Extents.Right = centerX + halfWidth;
            Extents.Top = centerY + halfHeight;
            Update();
            OnPropertyChanged(nameof(Resolution));
        }

        public Extents Extents
        {
            get { return m_extents; }
            set
            {
                // Invalid extents are silently ignored. An equal value returns before Update, so
                // no event fires.
                if (value.IsValid() == false) return;
                if(m_extents == value) return;
                m_extents = value;
                Update();
                OnPropertyChanged();
            }
        }

        public RectangleF Bounds
        {
            get { return m_bounds; }
            set
            {
                if (m_bounds == value) return;
                m_bounds = value;
                Update();
                OnPropertyChanged();
            }
        }

        public double Angle
        {
            get { return m_angle; }
            set
            {
                // Raises an event even when the value is unchanged, and leaves the extents alone.
                m_angle = value;
                CalculateTransform(m_angle);
                OnPropertyChanged();
            }
        }

        public double Resolution
        {
            get { return Extents.Width / Bounds.Width; }
            set { SetResolution(value); }
        }
        
        [DebuggerStepThrough]
        public Coordinate ScreenToWorld(IPointD point)
        {
            return new Coordinate(m_inverseTransform.Execute(point.X, point.Y), Extents.SRS);
        }

        [DebuggerStepThrough]
        public Coordinate ScreenToWorld(double x, double y)
        {
            return new Coordinate(m_inverseTransform.Execute(x, y), Extents.SRS);
        }

        /// <summary>
        /// Select is deferred, so each point uses the inverse transform that is current when the
        /// result is enumerated, not when this is called.
        /// </summary>
        [DebuggerStepThrough]
        public IEnumerable<Coordinate> ScreenToWorld(IEnumerable<PointDType> points)
        {
            return points.Select(x => ScreenToWorld(x.X, x.Y));
        }

        [DebuggerStepThrough]
        public PointF WorldToScreen(IPointD point)
        {
            return (PointF)m_transform.Execute(point.X, point.Y);
        }

        [DebuggerStepThrough]
        public PointF WorldToScreen(double x, double y)
        {
            return (PointF)m_transform.Execute(x, y);
        }
        
        [DebuggerStepThrough]
        public IEnumerable<PointF> WorldToScreen(IEnumerable<PointDType> points)
        {
            return m_transform.Execute(points).Select(x => new PointF((float)x.X, (float)x.Y));
        }

        [DebuggerStepThrough]
        public IEnumerable<PointF> WorldToScreen(IEnumerable<Coordinate> points)
        {
            return m_transform.Execute(points).Select(x => new PointF((float)x.X, (float)x.Y));
        }

        [DebuggerStepThrough]
        public IEnumerable<PointF> WorldToScreen(IEnumerable<PointFType> points)
        {
            return m_transform.Execute(points).Select(x => new PointF((float)x.X, (float)x.Y));
        }

        [DebuggerStepThrough]
        public IEnumerable<PointF> WorldToScreen(IEnumerable<PointF> points)
        {
            return m_transform.Execute(points);
        }

        /// <summary>
        /// Shifts the extents in place and then recomputes, without raising any change event.
        /// </summary>
        public void Offset(double x, double y)
        {
            Extents.Offset(x, y);
            Update();
        }

        public Coordinate Center => Extents?.Center;

        /// <summary>
        /// The clone holds a copy of this viewport's Extents.
        /// </summary>
        public IViewport Clone() => new Viewport(this);

        /// <summary>
        /// The origin is reset to 0,0 only when the size actually differs.
        /// </summary>
        public void SetSize(float width, float height)
        {
            if(Bounds.Width == width && Bounds.Height == height) return;
            Bounds = new RectangleF(0, 0, width, height);
        }

        /// <summary>
        /// Pans so that the world point under `from` ends up under `to`. If `from` maps to world X
        /// 10 and `to` to X 12, the centre moves by -2, so the content follows the cursor. Because
        /// the inverse transform is used, this also works when the view is rotated. New extents are
        /// assigned through the setter, so the transform is rebuilt and the events fire.
        /// </summary>
        public void Transform(IPointF from, IPointF to)
        {
            if (from.IsNullOrEmpty() || to.IsNullOrEmpty()) return;
            if (from.X == to.X && from.Y == to.Y) return;//no change

            var llFrom = ScreenToWorld(from.X, from.Y);
            var llTo = ScreenToWorld(to.X, to.Y);

            var newX = Center.X + llFrom.X - llTo.X;
            var newY = Center.Y + llFrom.Y - llTo.Y;
            Extents = new Extents(
                new Coordinate(newX, newY, 0, Extents.SRS), Extents.Width, Extents.Height);
        }
    }
}
