using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
	/// <summary>
	/// Routes drawing to handlers registered by style type; derived renderers fill the dictionary
	/// and override the empty drawing methods.
	/// </summary>
	public class LowLevelRendererBase : ILowLevelRenderer
	{
		protected delegate void LowLevelRenderDelegate(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature);

	    protected Dictionary<Type, LowLevelRenderDelegate> RenderDictionary { get; }

	    #region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="LowLevelRendererBase"/> class.
		/// </summary>
		public LowLevelRendererBase()
		{
			RenderDictionary = new Dictionary<Type, LowLevelRenderDelegate>();
		}
		#endregion
		#region ILowLevelRenderer Members

	    /// <summary>
		/// Gets or sets the style manager.
		/// </summary>
		/// <value>
		/// The style manager.
		/// </value>
		public IStyleManager StyleManager { get; set; }

        /// <summary>
        /// Renders some special rendering objects - usually this is for labels.
        /// </summary>
        /// <param name="context">The context.</param>
        public virtual void RenderDeferred(IRenderContext context) { }

        /// <summary>
        /// Renders a renderable object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="points">The points to render.</param>
        /// <param name="style">The style of the object.</param>
        /// <param name="feature">The feature that owns these points. Not always required, but can save the renderer some work.</param>
        public virtual void Render(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature = null)
		{
			// The style is resolved before use; a null or transparent resolved style, or no
			// points, draws nothing.
			var rsty = style == null ? null : StyleHelpers.Resolve(style);
			if (context == null || points == null || points.Count() == 0 || rsty == null)
				return;


			if (rsty.IsTransparent())
				return;

			// The handler is looked up by the unresolved style's type, yet receives the resolved
			// style; a style type with no registered handler throws KeyNotFoundException.
			RenderDictionary[style.GetType()].Invoke(context, points, rsty, feature);
		}

        #endregion
        #region Public Methods for Rendering
	
		/// <summary>
		/// Draws the polygon.
		/// </summary>
		/// <param name="surface">The graphics.</param>
		/// <param name="points">The collection of XY points.</param>
		/// <param name="style">The polygon style to use.</param>
		public virtual void DrawPolygon(object surface, IEnumerable<PointF> points, IStyle style) { }

		/// <summary>
		/// Draws multiple lines at once.
		/// </summary>
		/// <param name="surface">The surface to draw upon</param>
		/// <param name="points">Collection of points to render</param>
		/// <param name="style">Line style to render</param>
		public virtual void DrawLines(object surface, IEnumerable<PointF> points, IStyle style) { }


        /// <summary>
        /// Draws the points.
        /// </summary>
        /// <param name="surface">The graphics.</param>
        /// <param name="points">The collection of XY points.</param>
        /// <param name="style">The polygon style to use.</param>
        public virtual void DrawPoints(object surface, IEnumerable<PointF> points, IStyle style) { }
		/// <summary>
		/// Draws the points.
		/// </summary>
		/// <param name="surface">The surface.</param>
		/// <param name="p1">The p1.</param>
		/// <param name="p2">The p2.</param>
		/// <param name="style">The style.</param>
		public virtual void DrawLine(object surface, PointF p1, PointF p2, IStyle style) { }

		/// <summary>
		/// Draws the rectangle.
		/// </summary>
		/// <param name="surface">The surface.</param>
		/// <param name="rect">The rect.</param>
		/// <param name="style">The style.</param>
		public virtual void DrawRectangle(object surface, RectangleF rect, IStyle style) { }


        /// <summary>
        /// Draws the text.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <param name="points">The chart points.</param>
        /// <param name="text">The text.</param>
        /// <param name="style">The style.</param>
        public virtual void DrawText(object surface, IEnumerable<PointF> points, string text, IStyle style) { }


        /// <summary>
        /// Renders the text between point 1 and point 2 using the style and an offset.
        /// </summary>
        /// <param name="surface">The graphics surface to use.</param>
        /// <param name="P1">The P1.</param>
        /// <param name="P2">The P2.</param>
        /// <param name="text">The text.</param>
        /// <param name="style">The style.</param>
        /// <param name="offset">The offset.</param>
        public virtual void DrawText(object surface, PointF P1, PointF P2, string text, IStyle style, PointF offset) { }

		/// <summary>
		/// Draws the text.
		/// </summary>
		/// <param name="surface">The surface.</param>
		/// <param name="P1">The p1.</param>
		/// <param name="P2">The p2.</param>
		/// <param name="text">The text.</param>
		/// <param name="style">The style.</param>
		public virtual void DrawText(object surface, PointF P1, PointF P2, string text, IStyle style) { }


        /// <summary>
        /// Draws the text.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <param name="point">The point.</param>
        /// <param name="text">The text.</param>
        /// <param name="style">The style.</param>
        public virtual void DrawText(object surface, PointF point, string text, IStyle style) { }


        /// <summary>
        /// Draws the text in a box.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <param name="rect">The rect.</param>
        /// <param name="text">The text.</param>
        /// <param name="style">The style.</param>
        public virtual void DrawText(object surface, RectangleF rect, string text, IStyle style) { }


        /// <summary>
        /// Draws the circle.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <param name="centre">The centre point.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="style">The style.</param>
        public virtual void DrawCircle(object surface, PointF centre, float radius, IStyle style)
		{
			try
			{
				if (surface == null || style == null)
					return;

				// StyleManager must be set; if it is null the exception is caught and only logged.
				style = StyleManager.Resolve(style);

				// Converts centre and radius to a bounding box. Example: centre (10,10), radius 4
				// gives x=6, y=6, width and height 8.
				var x = centre.X - radius;
				var y = centre.Y - radius;
				var w = 2 * radius;
				var h = 2 * radius;

				// A style group draws the circle once per member style, each resolved in turn, in
				// collection order.
				if (style is StyleGroup)
				{
					foreach (var b in ((StyleGroup) style).Collection)
						DrawCircle(surface, x, y, w, h, StyleManager.Resolve(b));
				}
				else
					DrawCircle(surface, x, y, w, h, style);
			}
			catch (Exception e)
			{
				Trace.TraceError("LowLevelRendererBase.RenderCircle: Error rendering circle {0}:r\n{1}", style.GetType().ToString(), e);
			}
		}

		/// <summary>
		/// Draws the circle.
		/// </summary>
		/// <param name="surface">The surface.</param>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		/// <param name="style">The style.</param>
		public virtual void DrawCircle(object surface, float x, float y, float width, float height, IStyle style) { }


        /// <summary>
        /// Draws the arc.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <param name="rect">The rect.</param>
        /// <param name="startAngle">The start angle.</param>
        /// <param name="endAngle">The end angle.</param>
        /// <param name="style">The style.</param>
        public virtual void DrawArc(object surface, RectangleF rect, float startAngle, float endAngle, IStyle style) { }

		#endregion
	}
}
