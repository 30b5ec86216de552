/*
 * Writes the state of the loaded plugins into the current configuration and then publishes
 * PluginsSaved. First every plugin is terminated and the list is sorted. Then the plugins marked
 * ShouldSave are converted and merged into the configuration by ID. After that, the live fields of
 * every plugin already in the configuration replace its stored fields, and empty field collections
 * are stored as null. Any exception is traced, and Execute returns false.
 */
namespace TalsaTor.Core
{
	using PrideLix.EventBroker;
	using System;
	using System.Linq;
	using TalsaTor.Data;
	using TalsaTor.Interfaces;

	public class SavePlugins : Command
	{
		[EventPublication("event:Application/PluginsSaved")]
		public event EventHandler? PluginsSaved;

		public override bool Execute(IController controller)
		{
			try
			{
				// call Terminate() on any plugins
				controller.Plugins.ForEach(x => x.Terminate());

				// sort the plugins
				controller.Plugins.Sort(new PluginLib.PluginComparer());

				// Save all of the plugins
				var plugins = controller.Plugins.Where(x => x.ShouldSave).ToList().ConvertAll(TalsaTor.Data.Extensions.Save);

				// Update the configuration from the plugins
				foreach (var plugin in plugins)
				{
					// Matching is by ID. A plugin with no entry yet is appended at the end of the
					// configuration list.
					var actual = Configuration.Current.Plugins.FirstOrDefault(x => x.ID == plugin.ID);
					// Empty field collections are turned into null so that they are stored as
					// absent.
					if (plugin.Fields != null && plugin.Fields.Count == 0)
						plugin.Fields = null;

					if (actual != null)
					{
						// copy saved fields
						actual.Enabled = plugin.Enabled;
						actual.Version = plugin.Version;
						actual.Fields = plugin.Fields;
						if (actual.Fields != null && ((FieldCollection)actual.Fields).Count == 0)
							actual.Fields = null;
						actual.Key = plugin.Key;
						actual.Any = plugin.Any;
					}
					else
					{
						Configuration.Current.Plugins.Add(plugin);
					}
				}

				// ensure that the disabled plugins are still saved
				foreach (var plugin in controller.Plugins)
				{
					// This pass runs after the merge, so for each plugin with an entry, including
					// those not marked ShouldSave, its live fields replace whatever was copied
					// above.
					var existing = Configuration.Current.Plugins.FirstOrDefault(x => x.ID == plugin.ID);
					if (existing == null)
						continue;

					// The fields are copied into a new FieldCollection holding only the entries of
					// type Field, and none or zero fields become null.
					existing.Fields = plugin.Fields.IsNullOrEmpty() ? null : new FieldCollection(plugin.Fields.OfType<Field>());
				}

				// Entries that came only from the configuration are normalised too, so no entry
				// keeps an empty collection.
				Configuration.Current.Plugins.ForEach(x =>
				{
					if (x.Fields != null && x.Fields.Count == 0)
						x.Fields = null;
				});

				// The configuration is sorted once more, because new entries were appended at the
				// end.
				Configuration.Current.Plugins.Sort(new PluginLib.PluginDataComparer());

				// tell everyone that the configuration has been saved
				PluginsSaved?.Invoke(this, EventArgs.Empty);
				return true;
			}
			catch (Exception e)
			{
				Trace.TraceError("SavePlugins.Execute: error\r\n{0}", e);
				return false;
			}
		}
	}
}
