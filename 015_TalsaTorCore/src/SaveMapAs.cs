namespace TalsaTor.Core
{
	using System;
	using TalsaTor.Interfaces;

	/// <summary>
	/// Once a file name is chosen, records the old ID and source in timestamped fields and gives
	/// the map a new ID; cancelling the prompt leaves the map as it was.
	/// </summary>
	public class SaveMapAs : Command<IMap?>
	{
		private IMap? m_map;

		public SaveMapAs(IMap? map = null) => m_map = map;

		public override IMap? Execute(IController controller)
		{
			if (m_map == null)
				m_map = controller.Maps.Active;

			if (m_map == null)
			{
				Trace.TraceWarning("MainMenu.SaveAs: No maps to save");
				return null;
			}

			var id = m_map.ID;
			var source = m_map.Source;
			if (SaveMap.PromptForMapFileName(controller, m_map) != System.Windows.Forms.DialogResult.OK)
				return null;

			m_map.Fields.AddField(string.Format("SaveAs_ID_{0:s}", DateTime.Now), id.ToString());
			m_map.Fields.AddField(string.Format("SaveAs_Source_{0:s}", DateTime.Now), source);
			m_map.ID = Guid.NewGuid();

			return controller.Execute(new SaveMap(m_map, m_map.Source, true));
		}
	}
}
