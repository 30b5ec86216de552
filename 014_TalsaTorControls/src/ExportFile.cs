using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using PrideLix.EventBroker;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
	/// <summary>
	/// Export a file, querying the user for the file to export to
	/// </summary>
	public class ExportFile : Command
	{
		/// <summary>
		/// These caches are static, so the extension list and filter string are built once and
		/// shared by every export for the rest of the process.
		/// </summary>
		private static List<string> s_exportExtensions = new List<string>();
		private static string s_exportFilters = string.Empty;
		private string m_fileName;

		/// <summary>
		/// This is keyed by the extension exactly as Path.GetExtension returns it, including the
		/// dot. Only confirmed choices are stored, so a cancelled pick asks again next time.
		/// </summary>
		internal static Dictionary<string, IExportPlugin> ChosenPlugins = new Dictionary<string, IExportPlugin>();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="fileName">File to save to</param>
		public ExportFile(string fileName = "") => m_fileName = fileName;

		/// <summary>
		/// Called immediately before file is saved.
		/// </summary>
		[EventPublication("event:File/Saving")]
		public static event EventHandler<StringEventArgs> FileSaving;

		/// <summary>
		/// Called immediately after file is saved.
		/// </summary>
		[EventPublication("event:File/Saved")]
		public static event EventHandler<StringEventArgs> FileSaved;

		/// <summary>
		/// Main method that performs the export of the file. If no
		/// filename is provided, ask for one. If a plugin does not
		/// exist, attempt to identify one using its supported file
		/// extensions/filter. If necessary, ask the user to select one
		/// from the available plugins.
		///
		/// Once identified, use that plugin to export the file.
		/// </summary>
		/// <param name="controller">An IController</param>
		/// <returns>If successful</returns>
		public override bool Execute(IController controller)
		{
			try
			{
				// When no file name was passed in, the user is asked for one. A cancelled dialog
				// gives null, which ends the export.
				if (m_fileName.IsNullOrEmpty())
					m_fileName = GetFileName(controller);

				if (m_fileName == null)
					return false;

				// FileSaving is raised before a plugin is chosen. If no plugin is found, the
				// choice is cancelled or the export fails, FileSaved is not raised afterwards.
				FileSaving?.Invoke(this, new StringEventArgs(m_fileName));

				var ext = Path.GetExtension(m_fileName);

				var plugin = GetPluginByExtension(controller, ext);

				if (plugin == null)
				{
					Trace.TraceWarning("OpenFiles.Execute: Could not open file \"{0}\"", ext);
					return false;
				}

				// The plugin does the writing. A false result counts as a failed export and no
				// Saved event follows.
				if (!plugin.Export(controller, m_fileName, null))
					return false;

				FileSaved?.Invoke(this, new StringEventArgs(m_fileName));

				return true;
			}
			catch (Exception ex)
			{
				Trace.TraceError("ExportFile.Execute: Error\r\n{0}", ex);
				return false;
			}
		}

		// All available plugins build an export dialog and retrieve file
		// extensions from that filter
		private static string GetFileName(IController controller)
		{
			// Build filter string the first time it is run
			if (s_exportExtensions.Count == 0 || s_exportFilters.IsNullOrEmpty())
			{
				// Get all plugins that can export
				var available = controller.Plugins.OfType<IExportPlugin>().Where(x => x.Visible);

				// Take all list of extensions
				s_exportExtensions = available.SelectMany(x => x.Extensions).ToList();

				// Take filters that aren't empty, that don't have "wildcard" extensions, order by priority
				// then one-by-one get the filter string, which are joined by a pipe character ('|')
				var filters = available
					.Where(x => !x.Filter.IsNullOrEmpty())
					.Where(x => !x.Extensions.Contains("*.*"))
					.OrderBy(x => x.Priority)
					.Select(x => x.Filter);
				// Each filter is already a "description|pattern" pair, so joining with '|' gives
				// one dialog filter. For example, "A|*.a" and "B|*.b" become "A|*.a|B|*.b".
				// Plugins with a "*.*" extension are left out of the filter list but are still
				// included in the extensions.
				s_exportFilters = string.Join("|", filters);
			}

			// Create a SaveFileDialog and get the file to save using the
			// constructed filter
			var d = new SaveFileDialog
			{
				Title = "Export Map Data",
				Filter = s_exportFilters,
				DefaultExt = "*.*",
				FileName = controller.Maps.Active.Name
			};
			using (d)
			{
				// Cancel or close returns null. The caller checks for null to stop the export.
				return d.ShowDialog(controller.MainForm) != DialogResult.OK ? null : d.FileName;
			}
		}

		/// <summary>
		/// Get the plugin that is required to export the file over its
		/// extension. If there is only one plugin, use it. Otherwise query
		/// the user to pick the plugin to use.
		/// </summary>
		/// <param name="controller"></param>
		/// <param name="ext"></param>
		/// <returns></returns>
		public static IExportPlugin GetPluginByExtension(IController controller, string ext)
		{
			// A plugin chosen earlier for this extension is reused without asking again.
			if (ChosenPlugins.ContainsKey(ext))
				return ChosenPlugins[ext];

			var plugins = controller.Plugins.OfType<IExportPlugin>().Where(x => ContainsExt(x.Extensions, ext)).ToList();

			if (plugins == null || plugins.Count() == 0)
				return null;

			// A single match is used directly and is not stored in ChosenPlugins.
			if (plugins.Count() == 1)
				return plugins.First();

			var f = new ChoosePluginForm(plugins.Cast<IPlugin>().ToList());

			// User has cancelled selecting a plugin
			if (controller.UIManager.ShowDialog(f) != DialogResult.OK)
				return null;

			ChosenPlugins.Add(ext, f.Selected as IExportPlugin);
			return f.Selected as IExportPlugin;
		}

		// Slightly better alternative to Enumerable.Contains which is case
		// sensitive, and File extensions can be entered in upper case
		private static bool ContainsExt(List<string> extensions, string ext)
		{
			if (extensions == null || string.IsNullOrEmpty(ext))
				return false;

			// The extension is lowered and matched as a substring of each listed extension, so
			// ".shp" matches "*.shp".
			return extensions.Any(x => x.Contains(ext.ToLower()));
		}
	}
}
