/*
 * Moves a map view through zoom, pan, a move between two points, and NavigateTo overloads. If
 * omitted, centre is null, srs defaults to "4326" and resolution defaults to -1.
 */
using System;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Interfaces.UI
{
    public interface IMapNavigator
    {
        event EventHandler Navigated;

        double Resolution { get; }
        void Zoom(float factor, Coordinate centre = null);

        void Pan(double x, double y);

        void MoveMap(IPointF from, IPointF to);

        void NavigateTo(Extents extents);

        void NavigateTo(double x, double y, String srs = "4326");

        void NavigateTo(Coordinate coordinate, double resolution = -1);
    }
}
