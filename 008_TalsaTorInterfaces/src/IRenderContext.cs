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
    }
}
