using TalsaTor.Geographic.Projections;

// ReSharper disable once CheckNamespace
namespace TalsaTor.Interfaces
{
    /// <summary>
    /// The per-frame state that is passed to every drawing call.
    /// </summary>
    public interface IRenderContext
    {
        /// <summary>
        /// A frame counter, so handlers can tell which frame a call belongs to.
        /// </summary>
        long Frame { get; }

        object Surface { get; }

        IProjection Projection { get; }

        IViewport Viewport { get; }

        IRenderFlags Flags { get; }

        ILowLevelRenderer Renderer { get; }
        /// <summary>
        /// The render options as named fields (Poster, PagesX, CurrentX, NoGrid, Print, TILES ...)
        /// and the frame's DPI, for drawing code that reads them by name.
        /// </summary>
        IFieldCollection Fields { get; }
        float DPI { get; }
    }
}
