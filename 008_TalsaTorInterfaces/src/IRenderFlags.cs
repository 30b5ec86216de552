/*
 * Per-render switches, all settable: selection, DPI, poster and tile modes with PagesX, PagesY,
 * CurrentX and CurrentY, grid suppression, print mode and feature extents.
 */
using TalsaTor.Geographic.Projections;

// ReSharper disable once CheckNamespace
namespace TalsaTor.Interfaces
{
    public interface IRenderFlags
    {
        bool Selected { get; set; }

        float DPI { get; set; }

        bool Poster { get; set; }
        bool Tiles { get; set; }
        int PagesX { get; set; }
        int PagesY { get; set; }
        int CurrentX { get; set; }
        int CurrentY { get; set; }
        bool NoGrid { get;  set; }
        bool Print { get; set; }

        bool FeatureExtents { get; set; }
    }
}
