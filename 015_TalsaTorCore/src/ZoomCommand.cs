namespace TalsaTor.Core
{
	using System;
	using TalsaTor.Interfaces;

	public class ZoomIn : ZoomCommand
	{
		public ZoomIn() : base(DirectionEnum.IN)
		{
		}
	}

	public class ZoomOut : ZoomCommand
	{
		public ZoomOut() : base(DirectionEnum.OUT)
		{
		}
	}

	/// <summary>
	/// Zooms the active map by a fixed step, negative for in and positive for out, for example -0.2
	/// and 0.2.
	/// </summary>
	public class ZoomCommand : Command
	{
		public enum DirectionEnum
		{
			IN,
			OUT
		}

		/// <summary>
		/// Public and mutable, so a change here affects every zoom command.
		/// </summary>
		public static float s_zoomFactor = 0.2f;
		private readonly DirectionEnum m_direction;

		public ZoomCommand(DirectionEnum direction) => m_direction = direction;

		public override bool Execute(IController controller)
		{
			try
			{
				var map = controller.GetActiveMap();
				// A missing map or window throws here and is reported as a false result.
				var form = controller.UIManager.FindWindow(map);
				var deltaZoom = s_zoomFactor * (m_direction == DirectionEnum.IN ? -1f : 1f);
				form.Navigator.Zoom(deltaZoom, null);
				return true;
			}
			catch (Exception e)
			{
				Trace.TraceError("ZoomCommand.Execute: Error\r\n{0}", e);
				return false;
			}
		}
	}
}
