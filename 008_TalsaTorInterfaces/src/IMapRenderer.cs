/*
 * Map rendering contract. Render draws an IMap through an IViewport onto an untyped surface, and
 * RenderFeature draws one feature within an existing IRenderContext. The stream methods either
 * return a MemoryStream or write a named format into the caller's stream. The frame and layer
 * start and finish events hand subscribers the IRenderContext in use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace TalsaTor.Interfaces
{
    public interface IMapRenderer
    {
        string Name { get; }
        IStyleManager StyleManager { get; }

        ILowLevelRenderer Internal { get; }

        IRenderFlags Flags { get; }

        event EventHandler<IRenderContext> FrameStart;

        event EventHandler<IRenderContext> FrameFinish;

        event EventHandler<IRenderContext> LayerStart;

        event EventHandler<IRenderContext> LayerFinish;

        string[] GetFormatsSupported();

        /// <summary>
        /// surface is typed object, so its accepted types are decided by each implementation.
        /// </summary>
        void Render(object surface, IViewport viewport, IMap map);
        void RenderFeature(IRenderContext context, IFeature feature);

        MemoryStream RenderToStream(IViewport viewport, IMap map);

        void RenderToStream(Stream stream, IViewport viewport, IMap map, string format);

        MemoryStream RenderPreview(Size size, IEnumerable<PointF> points, IStyle style, string text = "");
    }
}
