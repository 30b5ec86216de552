namespace TalsaTor.Core
{
	using System;
	using TalsaTor.Interfaces;

	/// <summary>
	/// Records the old ID and source in timestamped fields, then gives the map a new ID. This
	/// happens before the prompt, so cancelling still leaves the map changed.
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

			m_map.Fields.AddField(string.Format("SaveAs_ID_{0:s}", DateTime.Now), m_map.ID.ToString());
			m_map.Fields.AddField(string.Format("SaveAs_Source_{0:s}", DateTime.Now), m_map.Source);
			m_map.ID = Guid.NewGuid();

			if (SaveMap.PromptForMapFileName(controller, m_map) != System.Windows.Forms.DialogResult.OK)
				return null;

			return controller.Execute(new SaveMap(m_map, m_map.Source, true));
		}
	}
}
