/*
 * Saves a copy of a map as a template file. Execute falls back to the active map when none was
 * given, and asks for a file name when none was given. It then turns a clone of the map into a
 * template, names it after the file, and hands it to SaveMap. The map and file name it resolves
 * are stored in its fields, so a later run reuses them.
 */
namespace TalsaTor.Core
{
	using System;
	using System.Windows.Forms;
	using PrideLix.Utility;
	using TalsaTor.Core.Properties;
	using TalsaTor.Data;
	using TalsaTor.Interfaces;

	public class SaveAsTemplate : Command
	{
		private IMap? m_map;
		private string? m_fileName;

		public SaveAsTemplate(IMap? map, string fileName = "")
		{
			m_map = map;
			m_fileName = fileName;
		}

		public override bool Execute(IController controller)
		{
			if (m_map == null)
				m_map = controller.Maps.Active;

			if (m_map == null)
			{
				Trace.TraceWarning("SaveAsTemplate.Execute: No maps to save");
				return false;
			}

			if (m_fileName.IsNullOrEmpty())
				m_fileName = GetFileName(controller);

			if (m_fileName.IsNullOrEmpty())
				return false;

			// The template takes its name from the file name without extension, so a file chosen
			// as ...\Roads plus the template extension gives a template named Roads.
			var templateMap = m_map.Clone().ToTemplate();
			templateMap.Name = System.IO.Path.GetFileNameWithoutExtension(m_fileName);
			// The result of SaveMap is not checked, so true means the save was started, not that
			// it succeeded.
			controller.Execute(new SaveMap(templateMap, m_fileName, true));
			return true;
		}

		private string? GetFileName(IController controller)
		{
			using var dlg = new SaveFileDialog()
			{
				DefaultExt = "*" + Resources.ExtMapTemplate,
				Filter = "TalsaTor Template|*" + Resources.ExtMapTemplate
			};
			if (!Configuration.Current.Settings.MapTemplateDirectory.IsNullOrEmpty())
			{
				dlg.RestoreDirectory = true;
				// The configured directory is expanded by Paths.Expand and its forward slashes
				// become backslashes before the dialog uses it.
				dlg.InitialDirectory = Paths.Expand(Configuration.Current.Settings.MapTemplateDirectory).Replace("/", @"\");
			}

			// This method only runs when m_fileName is empty, so a cancelled dialog returns that
			// empty value and Execute returns false.
			if (dlg.ShowDialog(controller.MainForm) != DialogResult.OK)
				return m_fileName;

			return dlg.FileName;
		}
	}
}
