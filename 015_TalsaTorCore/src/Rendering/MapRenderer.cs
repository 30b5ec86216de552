using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core.Rendering
{
    /// <summary>Class MapRenderer.</summary>
    [DebuggerDisplay("{Name}")]
    public abstract class MapRenderer : IMapRenderer
    {
        /// <summary>Allows each derived class to receive renderer state details.</summary>
        public IRenderFlags Flags { get; } = new RenderFlags();

        /// <summary>
        /// Holds one render delegate per concrete feature type. Lookups use the exact runtime type,
        /// so a subclass needs its own registration or RenderFeature throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Type, FeatureRenderDelegate> m_dictionary = new Dictionary<Type, FeatureRenderDelegate>();

        /// <summary>Name of the renderer.</summary>
        public string Name { get; }

        /// <summary>Internal renderer.</summary>
        public ILowLevelRenderer Internal { get; protected set; }

        /// <summary>The StyleManager pertaining to the Mapper. </summary>
        public virtual IStyleManager StyleManager { get; set; }
        #region Delegates

        /// <summary>Represent the start of a new Map Frame.</summary>
        public event EventHandler<IRenderContext> FrameStart;

        /// <summary>Represent the end of a Map Frame.</summary>
        public event EventHandler<IRenderContext> FrameFinish;

        /// <summary>Represent the start of a layer.</summary>
        public event EventHandler<IRenderContext> LayerStart;

        /// <summary>Represent the end of a layer.</summary>
        public event EventHandler<IRenderContext> LayerFinish;

        #endregion Delegates

        /// <summary>A private count of frames agains the renderer.</summary>
        protected long m_frame = 0;

        /// <summary>Constructs an instance of <see cref="MapRenderer" />.</summary>
        /// <param name="name">Name of the renderer, used to locate it by services, among other things.</param>
        public MapRenderer(string name) => Name = name;

        /// <summary>Render an actual feature.</summary>
        /// <param name="context">Rendering context for the feature.</param>
        /// <param name="feature">Feature to be rendered.</param>
        public virtual void RenderFeature(IRenderContext context, IFeature feature)
        {
            // Validate
            if (feature == null || feature.Hidden)
            {
                return;
            }

            // Validate concretes for a null geometry.
            if (!(feature is FeatureGroup) && !(feature is TileFeature) && feature.Geometry == null)
            {
                // Groups and tiles may have no geometry of their own; every other feature without
                // geometry is skipped.
                return;
            }

            // Check for context drastics.
            if (!feature.Extents.IntersectsWith(context.Viewport.Extents))
            {
                return;
            }

            // Map to correct delegate.
            if (feature is RasterFeature || feature is TileFeature)
            {
                // Raster and tile features skip style resolution and highlighting, and their
                // delegate gets a null style.
                this.m_dictionary[feature.GetType()](context, feature, feature.Geometry, null);
            }
            else
            {
                // Resolve style. (No resolve for images/raster.)
                IStyle style = RenderHelper.Resolve(context, feature);

                // If for some trivial reason the style is null or transparent, toss it. (rasters do not have styles.)
                if (!(feature is FeatureGroup) && (style.IsNullOrEmpty() || style.IsTransparent()))
                {
                    // Groups are exempt because their children resolve their own styles, so a
                    // group still renders with a null style.
                    return;
                }

                // Highlight AND/OR selection(s).
                if (feature.State != 0 || context.Flags.Selected)
                {
                    // Highlight is drawn before the feature itself so that it sits underneath.
                    RenderHelper.RenderHighlight(this, context, feature);
                }

                // Get the geometry.
                IGeometry geo = feature.Geometry;

                // Svelte way to map it.
                this.m_dictionary[feature.GetType()](context, feature, geo, style);
            }
        }

        /// <summary>Formats being supported.</summary>
        /// <returns>Array of string formats supported.</returns>
        public virtual string[] GetFormatsSupported() => null;

        /// <summary>Actually draws the image onto the surface.</summary>
        /// <param name="surface">Surface by which the image will be renderer upon.</param>
        /// <param name="viewport">Viewport to be rendered.</param>
        /// <param name="map">Map to be rendered</param>
        public void Render(object surface, IViewport viewport, IMap map)
        {
            // Disallow most invalid viewports.
            if (!viewport.IsValid())
            {
                // An invalid viewport returns before Start, so no frame number is consumed and no
                // frame events are raised.
                return;
            }

            // Construct viewport.
            RenderContext context = new RenderContext(surface, viewport, map.Projection, Internal, Flags);

            // Push happens inside the try so that Finish and Pop in the finally always run, even
            // when Push or Start throws; Pop must tolerate a context that was never fully pushed.
            try
            {
                // We construct a context and store it on a thread through the renderhelper.
                RenderHelper.Push(context, map);

                // Call notifier which will tell us we have started rendering.
                this.Start(context);

                // Internal render for base map data, MaskLayers, and OverlayLayers.
                RenderLayers(context, map.Layers);
            }
            catch (Exception exc)
            {
                // The exception is swallowed, so callers cannot tell a failed frame from a
                // completed one except through the trace output.
                Trace.TraceError("MapRenderer.Render: Error rendering map {0}\r\n{1}", map, exc);

                // Keep it silent to the user.
            }
            finally
            {
                // Call notifier which will tell us we are finished rendering.
                this.Finish(context);

                // Pop the thread render variables.
                RenderHelper.Pop(context);
            }
        }

        /// <summary>Special internal renderer method which renderes the output to a stream. Used for web services.</summary>
        /// <param name="viewport">Viewport to be rendered.</param>
        /// <param name="map">Map to be rendered</param>
        public virtual MemoryStream RenderToStream(IViewport viewport, IMap map) => null;

        /// <summary>Special internal renderer method which renderes the output to a stream. Used for web services.</summary>
        /// <param name="stream">Output stream to be written to.</param>
        /// <param name="viewport">Viewport to be rendered.</param>
        /// <param name="map">Map to be rendered</param>
        /// <param name="type">Output stream type. IMG for image, KML for Kml.</param>
        public virtual void RenderToStream(Stream stream, IViewport viewport, IMap map, string type = "IMG")
        {
            // Default Implementation
        }


        public virtual MemoryStream RenderPreview(Size size, IEnumerable<PointF> points, IStyle style, string text = "") => null;

        #region Renderers

        /// <summary>Registers renderers with map renderers.</summary>
        /// <typeparam name="T">Feature or derivative.</typeparam>
        /// <param name="renderDelegate">FeatureRenderDelegate to be used specifically against the IFeature concrete.</param>
        protected bool Register<T>(FeatureRenderDelegate renderDelegate) where T : IFeature
        {
            // Do not overwrite.
            if (this.m_dictionary.ContainsKey(typeof(T)))
            {
                // The first registration for a type wins, so a derived class must register its own
                // delegates before the base class does if it wants to override them.
                return false;
            }

            m_dictionary.Add(typeof(T), renderDelegate);
            return true;
        }

        #endregion Renderers

        #region Implementation

        /// <summary>Virtual method which allows derived classes to hook into frame activity.</summary>
        /// <param name="context">Rendering context</param>
        protected virtual void Start(IRenderContext context)
        {
            // Safe increment.
            if (m_frame == long.MaxValue)
            {
                // Wrapping to zero instead of overflowing keeps the frame counter non-negative.
                m_frame = 0;
            }
            else
            {
                m_frame++;
            }

            // Update context frame.
            (context as RenderContext).Frame = m_frame;

            // Call delegate.
            this.FrameStart?.Invoke(this, context);
        }

        /// <summary>Virtual method which allows derived classes to receive the end of all activities.</summary>
        /// <param name="context">Rendering context</param>
        protected virtual void Finish(IRenderContext context)
        {
            // Call delegate.
            this.FrameFinish?.Invoke(this, context);
        }

        /// <summary>Renders layers in an arbatrary fashion.</summary>
        /// <param name="context">Rendering context.</param>
        /// <param name="layers">Layers to render.</param>
        protected virtual void RenderLayers(IRenderContext context, ILayerCollection layers)
        {
            // Render them in the specific BottomUp fashion.
            var resolution = context.Viewport.Resolution;
            // Layers are drawn in collection order, so later layers paint over earlier ones.
            foreach (ILayer layer in layers)
            {
                if (!layer.Visible || 
                    layer.MinVisible > resolution || 
                    layer.MaxVisible < resolution)
                {
                    // Layers outside their MinVisible to MaxVisible range for the current
                    // resolution are skipped, and so are their child layers.
                    continue;
                }

                // Render handle each layer's logic.
                RenderLayer(context, layer);
            }
        }

        /// <summary>Renders each layer based on logic provided.</summary>
        /// <param name="context">Rendering context</param>
        /// <param name="layer">Layer to be rendered</param>
        protected virtual void RenderLayer(IRenderContext context, ILayer layer)
        {
            try
            {
                this.LayerStart?.Invoke(layer, context);
                // Pop in the finally must match this Push even when LayerStart or feature
                // enumeration throws; LayerFinish fires whether or not the layer drew
                // successfully.
                RenderHelper.Push(context, layer);

                // Features are enumerated a second time by RenderExtents, so a lazy source will be
                // queried twice.
                var features = layer.GetFeaturesInView(context);
                foreach (IFeature f in features)
                {
                    RenderFeature(context, f);
                }

                // This basically goes hand in hand with batched implementations to "flush" the resulting GPU buffers.
                this.Internal.RenderDeferred(context);

                // Render children layers before adorners.
                if (layer is ILayerContainer children)
                {
                    // Child layers are drawn after the parent's features have been flushed, so
                    // they appear above the parent's features and below its overlay.
                    RenderLayers(context, children.Layers);
                }

                // Render overlay.
                (layer as IOverlay)?.Draw(context);

                // Render any required adorners.
                RenderExtents(context, features);
            }
            finally
            {
                RenderHelper.Pop(context);
                this.LayerFinish?.Invoke(layer, context);
            }
        }

        /// <summary>Render extents for debugging purposes.</summary>
        /// <param name="context">Rendering context for the relevant layer which contains features.</param>
        /// <param name="features">Viewable features.</param>
        [Conditional("DEBUG")]
        private void RenderExtents(IRenderContext context, IEnumerable<IFeature> features)
        {
            if (!Debugger.IsAttached)
            {
                // Extents are drawn only when a debugger is attached, even in DEBUG builds.
                return;
            }

            // User must be switch on.
            if (!this.Flags.FeatureExtents)
            {
                return;
            }

            // Create single instance.
            if (s_extentsStyle == null)
            {
                // The static style is created lazily without locking and is shared by all renderer
                // instances.
                s_extentsStyle = new StyleGroup(new Style[]
                {
                    new LineStyle(ColourType.FromColor(Colours.Red, 128), 2),
                    new LabelStyle()
                });
            }

            foreach (var v in features)
            {
                // Unlabeled extents.
                var extents = v.Extents.ToFeature(s_extentsStyle, null);
                // The extents feature goes back through RenderFeature, so it is clipped to the
                // viewport and highlighted in the same way as real features.
                RenderFeature(context, extents);
            }
        }

        /// <summary>Extents style used for DEBUG purposes.</summary>
        private static IStyle s_extentsStyle;

        #endregion Implementation
    }
}
