using System;
using PrideLix.Utility;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Core
{
	/// <summary>The concrete implementation of the for the IMapNavigator object.</summary>
	public class MapNavigator : IMapNavigator
	{
		#region Fields

		private readonly IMap m_map;
		#endregion

		#region Constructors

		public MapNavigator(IMap map, IViewport viewport)
		{
			m_map = map;
			Viewport = viewport;
		}

		#endregion

		#region Properties

		private IViewport Viewport { get; }

		#endregion
		#region Events

		/// <summary>Occurs when one of the map navigation methods is performed.</summary>
		public event EventHandler Navigated;

		#endregion

		#region Methods

		#region IMapNavigator Members

		/// <summary>Returns the current resolution of the map (including DPI).</summary>
		public double Resolution => 0;

        /// <summary>Pans the map horizontally or vertically, by a factor of the 
        /// height of the viewing area.</summary>
        /// <param name="x">Value by which to pan horizontally.</param>
        /// <param name="y">Value by which to pan vertically.</param>
        public void Pan(double x, double y)
        {
            // Pan offsets are scaled by the view width across and its height up, e.g. x = 0.5 on a
            // 2000-unit-wide view moves the centre 1000 units.
            Coordinate c = Viewport.Center;

			var center = new Coordinate(
				c.X + Viewport.Extents.Width * x,
				c.Y + Viewport.Extents.Height * y,
				0,
				Viewport.Extents.SRS);

			// Resolution is always 0 here, so NavigateTo only recentres and keeps the current
			// extent size.
			NavigateTo(center, Resolution);
		}

        /// <summary>Zooms in or out</summary>
        /// <param name="factor">The factor by which to zoom - negative numbers zoom in, positive numbers zoom out</param>
        /// <param name="centre">The position on which to center zooming (null centers on current view)</param>
        public void Zoom(float factor, Coordinate centre = null)
		{
			if (centre == null)
				centre = Viewport.Center;

			//check the srs			
			if (centre.SRS != m_map.Projection.SRS)
				centre = (Coordinate)m_map.Projection.Project(centre);

			// Zoom stops below 10000 square units for negative factors and above 3.8e14 for
			// positive ones; each side is scaled by 1 + factor.
			if (Viewport.Extents.Area < (Area)10000f && factor < 0)
				return;

			if (Viewport.Extents.Area > (Area)3.8e14 && factor > 0)
				return;

			double dLeft = centre.X - (float)Viewport.Extents.Left;
			double dRight = (float)Viewport.Extents.Right - centre.X;

			double dBottom = centre.Y - (float)Viewport.Extents.Bottom;
			double dTop = (float)Viewport.Extents.Top - centre.Y;

			// Each edge keeps its distance ratio to the centre, e.g. factor 1 with a left distance
			// of 100 moves the left edge to 200 from the centre.
			var ex = Extents.FromLTRB(
				centre.X - (dLeft + dLeft * factor),
				centre.Y + (dTop + dTop * factor),
				centre.X + (dRight + dRight * factor),
				centre.Y - (dBottom + dBottom * factor),
				Viewport.Extents.SRS
			);

			// An invalid result leaves the view unchanged and raises no event.
			if (ex.IsValid() == false)
				return;

			Viewport.Extents = ex;
			Navigated?.Invoke(this, new EventArgs());
		}

        /// <summary>Moves the map in the from and to locations.</summary>
        /// <param name="from">The from.</param>
        /// <param name="to">The to.</param>
        public void MoveMap(IPointF from, IPointF to)
		{
			if (from.IsNullOrEmpty() || to.IsNullOrEmpty()) return;
			Viewport.Transform(from, to);
			Navigated?.Invoke(this, new EventArgs());
		}

        /// <summary>Navigates to the specified coordinates at the specified resolution.</summary>
        /// <param name="x">The x coordinate at which to navigate.</param>
        /// <param name="y">The y coordinate at which to navigate.</param>
        /// <param name="srs">The projection coordinate system for the projection..</param>        
        public void NavigateTo(double x, double y, string srs = "4326")
        {
            NavigateTo(new Coordinate(x, y, 0, srs), -1);
        }

        /// <summary>Navigates to the speified extents.</summary>
        /// <param name="extents">The extents.</param>
        public void NavigateTo(Extents extents)
        {
            if (extents.IsNullOrEmpty() || extents.SRS.IsNullOrEmpty())
                return;

            Viewport.Extents = extents.SRS != m_map.Projection.SRS 
                ? ProjectionHelper.Project(m_map.Projection, extents)
                : extents;

            Navigated?.Invoke(this, new EventArgs());
        }

        /// <summary>Navigates to the specified coordinates at the specified resolution.</summary>
        /// <param name="coordinate">The coordinate.</param>
       public void NavigateTo(Coordinate coordinate, double resolution = -1)
       {
            //check the srs			
            if (coordinate.IsNullOrEmpty() || coordinate.SRS.IsNullOrEmpty())
                return;

            Coordinate c = coordinate.SRS != m_map.Projection.SRS ? (Coordinate)m_map.Projection.Project(coordinate) : coordinate.Clone();
			// Navigating to the current centre is a no-op and raises no Navigated event.
			if (Viewport.IsValid() && c.X == Viewport.Center.X && c.Y == Viewport.Center.Y) return;
            // Without a valid viewport a 2000 by 2000 unit window around the point is used.
            Extents ex = Viewport.IsValid() 
                ? Viewport.Extents.Clone() 
                : Extents.FromLTRB(c.X - 1000, c.Y + 1000, c.X + 1000, c.Y - 1000, c.SRS);
            
            Extents nav = Extents.FromLTRB(c.X - ex.Width /2, c.Y + ex.Height/2, c.X + ex.Width/2, c.Y - ex.Height/2, c.SRS);
			Viewport.Extents = nav;
			Navigated?.Invoke(this, new EventArgs());
        }

        #endregion

        #endregion
    }
}
