/*
 * Zooms a map's window to the map's full extents, using the active map when none is given. The map
 * found is kept in the field. The work is done by ZoomToExtents, whose result is returned.
 */
namespace TalsaTor.Core
{
	using System;
	using TalsaTor.Interfaces;

	public class ZoomToMapExtents : Command
	{
		private IMap? m_map;

		public ZoomToMapExtents(IMap? map = null) => m_map = map;

		public override bool Execute(IController controller)
		{
			if (m_map == null)
				m_map = controller.Maps.Active;

			// With no map at all the command returns false without writing a trace.
			if (m_map == null)
				return false;

			try
			{
				var form = controller.UIManager.FindWindow(m_map);
				if (form == null)
				{
					Trace.TraceError("ZoomToMapExtents.Execute: could not find form for map {0}", m_map.Name);
					return false;
				}
				return controller.Execute(new ZoomToExtents(m_map.Extents, form));
			}
			catch (Exception e)
			{
				Trace.TraceError("ZoomToMapExtents.Execute: errir zooming current map to it's extents: map {0}:\r\n{1}", m_map?.Name, e);
				return false;
			}
		}
	}
}
