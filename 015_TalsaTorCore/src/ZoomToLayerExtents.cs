/*
 * Zooms the window of a layer's map to that layer's extents. When no layer is given it uses the
 * active layer and stores it in the field for later runs. The work is done by ZoomToExtents, whose
 * result is returned.
 */
namespace TalsaTor.Core
{
	using System;
	using TalsaTor.Interfaces;

	public class ZoomToLayerExtents : Command
	{
		private ILayer? m_layer;

		public ZoomToLayerExtents(ILayer? layer = null) => m_layer = layer;

		public override bool Execute(IController controller)
		{
			try
			{
				Trace.TraceVerbose("Zooming to layer extents");
				if (m_layer == null)
					m_layer = controller.GetActiveLayer();

				if (m_layer == null)
				{
					Trace.TraceError("ZoomToLayerExtents.Execute: can't find active layer");
					return false;
				}

				// The window is found through the layer's map. A layer whose map has no open
				// window returns false.
				var window = controller.UIManager.FindWindow(m_layer.Map);
				if (window == null)
				{
					Trace.TraceError("ZoomToLayerExtents.Execute: can't find map form");
					return false;
				}
				// Empty layer extents are rejected by ZoomToExtents, not here.
				return controller.Execute(new ZoomToExtents(m_layer.Extents, window));
			}
			catch (Exception e)
			{
				Trace.TraceError("Error zooming current layer to it's extents: layer {0}:\r\n{1}", m_layer, e);
				return false;
			}
		}
	}
}
