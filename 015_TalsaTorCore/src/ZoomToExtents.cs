/*
 * Sets a map view's viewport to the given extents and redraws it. When no view is given, the
 * active map view is looked up and kept in the field for later runs. Empty or invalid extents are
 * rejected, and Execute returns false.
 */
namespace TalsaTor.Core
{
	using System;
	using TalsaTor.Geographic;
	using TalsaTor.Interfaces;

	public class ZoomToExtents : Command
	{
		private readonly Extents m_extents;
		private IMapView? m_mapForm;

		public ZoomToExtents(Extents extents, IMapView? mapForm = null)
		{
			m_extents = extents;
			m_mapForm = mapForm;
		}

		public override bool Execute(IController controller)
		{
			try
			{
				if (m_mapForm == null)
					m_mapForm = controller.GetActiveMapView();

				if (m_mapForm == null)
				{
					Trace.TraceError("ZoomToExtents.Execute: Error could not find active map form");
					return false;
				}

				if (m_extents.IsNullOrEmpty())
				{
					Trace.TraceError("ZoomToExtents.Execute: Extents are null or empty");
					return false;
				}

				// An extent with no width or no height, such as a single point, gets 100 added in
				// each direction by Inflate.
				var extents = m_extents.Clone();
				if (extents.Width <= 0 || extents.Height <= 0)
					extents = m_extents.Clone().Inflate(100, 100);

				// The validity check runs after inflating, so only the extents that would actually
				// be applied are tested.
				if (!extents.IsValid())
				{
					Trace.TraceError("ZoomToExtents.Execute: Extents are invalid");
					return false;
				}

				m_mapForm.Viewport.Extents = extents;
				m_mapForm.RefreshGraphics();
				return true;
			}
			catch (Exception e)
			{
				// The view is still null here if looking it up threw.
				Trace.TraceError("ZoomToExtents.Execute: Error zooming current map to it's extents: map {0}:\r\n{1}", m_mapForm?.Map?.Name, e);
				return false;
			}
		}
	}
}
