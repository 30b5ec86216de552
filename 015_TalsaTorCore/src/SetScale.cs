/*
 * Sets the scale of the window that shows the active map and redraws it. The command returns
 * false, with a trace warning, when there is no active map or no window for it. Exceptions are
 * traced with the requested scale.
 */
namespace TalsaTor.Core
{
	using System;
	using TalsaTor.Geographic;
	using TalsaTor.Interfaces;

	public class SetScale : Command
	{
		private readonly Scale m_scale;

		public SetScale(Scale scale) => m_scale = scale;

		public override bool Execute(IController controller)
		{
			try
			{
				var map = controller.Maps.Active;
				if (map == null)
				{
					Trace.TraceWarning("Active map is null");
					return false;
				}

				// The window is looked up by map, so only the window showing the active map
				// changes.
				var form = controller.UIManager.FindWindow(map);
				if (form == null)
				{
					Trace.TraceWarning("Active form is null");
					return false;
				}

				form.MapScale = m_scale;
				form.RefreshGraphics();
				return true;
			}
			catch (Exception e)
			{
				Trace.TraceError("Error setting scale to {0}:\r\n{1}", m_scale, e);
				return false;
			}
		}
	}
}
