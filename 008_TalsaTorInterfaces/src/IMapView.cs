using System;
using System.Drawing;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Interfaces
{
    /// <summary>
    /// A control that shows one map and converts between screen and world coordinates.
    /// </summary>
    public interface IMapView : IControl
    {
        event EventHandler<MapFormEventArgs> CurrentPositionChanged;

        IMapNavigator Navigator { get; }

        IProjection Projection { get; }

        IMapRenderer Renderer { get; }

        IViewport Viewport { get; }

        String Name { get; set; }

        /// <summary>
        /// Write-only; only sets the status text that is displayed.
        /// </summary>
        string Status { set; }

        Scale MapScale { get; set; }

        PointF Dpi { get; }

        IMap Map { get; }
        /// <summary>
        /// The controller of the view's application.
        /// </summary>
        IController Controller { get; }

        /// <summary>
        /// Projected and geographic forms of the position last reported to CurrentPositionChanged.
        /// </summary>
        Coordinate CurrentProjectedPosition { get; }

        GeographicCoordinate CurrentPosition { get; }

        PointF CurrentScreenPosition { get; }

        void RefreshGraphics();
        /// <summary>
        /// Redraws the part of the view covering the extents, or the feature, widened by size
        /// pixels (-1 for the default margin).
        /// </summary>
        void Refresh(Extents extents, int size);
        void Refresh(IFeature feature, int size);

        /// <summary>
        /// WorldToImage and ImageToWorld are inverses between projected coordinates and image
        /// pixels.
        /// </summary>
        PointF WorldToImage(Coordinate world);

        RectangleF WorldToImage(Extents world);

        Coordinate ImageToWorld(PointF screen);

        Extents ImageToWorld(RectangleF screen);

        /// <summary>
        /// The projected flag tells whether p is treated as projected; it defaults to false.
        /// </summary>
        GeographicCoordinate GetLocation(PointF p, bool projected = false);
    }
}
