using System.IO;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
	/// <summary>
	/// Open a new map from the selected existing templates
	/// </summary>
	public class NewMapFromTemplate : Command<IMap>
	{
		private readonly bool m_defaultTemplate;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="defaultTemplate"></param>
		public NewMapFromTemplate(bool defaultTemplate = false) => m_defaultTemplate = defaultTemplate;

		/// <summary>
		/// Main method that asks the user to choose a template (if it has
		/// not been configured in the settings), opening it as a new map.
		/// </summary>
		/// <param name="controller">IController</param>
		/// <returns>IMap</returns>
		public override IMap Execute(IController controller)
		{
			try
			{
				string name;

				if (m_defaultTemplate)
				{
					// The configured default map path is expanded and used without showing the
					// template dialog.
					name = Paths.Expand(Configuration.Current.Settings.DefaultMap);
				}
				else
				{
					var form = new ChooseMapTemplateForm(controller, false);
					if (form.ShowDialog(controller.MainForm) != System.Windows.Forms.DialogResult.OK)
						return null;
					// An OK result can still come with no selected template, and that is handled
					// like a cancel.
					if (form.Selected == null)
						return null;
					name = form.Selected.Source;
				}

				// This covers an empty configured default as well as a template without a source.
				if (name.IsNullOrEmpty())
				{
					controller.UIManager.DisplayError("Template path is null");
					return null;
				}

				// The path is checked here so that a missing template gets its own message,
				// separate from a load failure.
				if (!File.Exists(name))
				{
					controller.UIManager.DisplayError("Template \"{0}\" does not exist", name);
					return null;
				}

				// Opening is delegated to the OpenMap command. A null map means it did not load,
				// and null is passed back to the caller after the error is shown.
				var map = controller.Execute(new OpenMap(name, true, false));
				if (map == null)
				{
					controller.UIManager.DisplayError("Template \"{0}\" failed to load", name);
					return null;
				}

				// The loaded map becomes a new map: its own ID, no file yet, the template kept as
				// its TemplateSource field.
				map.ID = System.Guid.NewGuid();
				map.Source = null;
				map.Fields.Set("TemplateSource", name);
				return controller.Execute(new ShowMap(map));
			}
			catch (System.Exception ex)
			{
				controller.UIManager.DisplayError(ex, "Error creating new map");
				return null;
			}
		}
	}
}
