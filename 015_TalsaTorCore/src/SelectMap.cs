/*
 * Makes a map the active one. MapSelected is published before anything changes, and it fires even
 * when the map is already active. The map's active layer is cleared each time. A form with no map
 * gives a null map, and Execute returns false.
 */
namespace TalsaTor.Core
{
	using System;
	using PrideLix.EventBroker;
	using TalsaTor.Interfaces;

	public class SelectMap : Command
	{
		private readonly IMap? m_map;

		public SelectMap(IMapForm form) => m_map = form?.Map;

		public SelectMap(IMap map) => m_map = map;

		[EventPublication("event:Map/Selected")]
		public event EventHandler<MapEventArgs>? MapSelected;

		public override bool Execute(IController controller)
		{
			try
			{
				if (m_map == null)
					return false;

				// tell everyone that the map has been selected
				MapSelected?.Invoke(this, new MapEventArgs(m_map));

				// ensure no layers are selected
				if (m_map.Layers.Active != null)
					m_map.Layers.Active = null;

				// The active map is only assigned when it differs, which avoids setting the same
				// value again.
				if (controller.Maps.Active == m_map)
					return true;

				controller.Maps.Active = m_map;
				return true;
			}
			catch (Exception e)
			{
				Trace.TraceError("SelectMap.Execute: Error setting active map:\r\n{0}", e);
				return false;
			}
		}
	}
}
