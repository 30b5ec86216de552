using System;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Controls;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;

namespace TalsaTor.Core
{
	/// <summary>
	/// Handle an explicit action.
	/// </summary>
	/// <typeparam name="T">IUrlHandler interface</typeparam>
	public class HandleAction<T> : Command where T : IUrlHandler
	{
		/// <summary>
		/// Both values are stored as given and only used when Execute runs, so the configuration
		/// and plugin list are read at that time.
		/// </summary>
		private readonly string m_action;
		private readonly string m_link;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="action">Action</param>
		/// <param name="link">Link</param>
		public HandleAction(string action, string link)
		{
			m_action = action;
			m_link = link;
		}

		/// <summary>
		/// Open the editor using the action and the associated plugin. The
		/// plugin used depends on whether there is an implementation
		/// specified in the config file (via an ActionType). Otherwise, a
		/// user is queried to select one.
		/// </summary>
		/// <param name="controller"></param>
		/// <returns></returns>
		public override bool Execute(IController controller) => GetActionHandler(controller, m_action)?.Handle(m_link) ?? false;

		/// <summary>
		/// From the passed controller, return the relevant IUrlHandler from
		/// the available handlers. If there are none, return null; if there
		/// is exactly one, return it. Otherwise use the implementation
		/// recorded in the TN configuration, or ask the user to choose one.
		/// </summary>
		/// <param name="controller"></param>
		/// <param name="name">Action name</param>
		/// <returns>IUrlHandler</returns>
		public T GetActionHandler(IController controller, string name)
		{
			// Look for a configured action type with this name
			var action = Configuration.Current.Settings.Actions.FirstOrDefault(x => x.Name == name);

			// Otherwise create an empty one
			if (action == null)
				action = new ActionType(name, typeof(T).ToString());

			// Get available plugins by implemented interface
			var handlers = controller.Plugins.OfType<T>().ToList();

			// There are no plugins
			if (handlers.Count == 0)
				return default(T);

			// One plugin => it must be the user's choice by process of elimination
			if (handlers.Count == 1)
				return handlers[0];

			// If the action isn't fixed by the TN configuration, ask the user
			if (action.Implementation.IsNullOrEmpty())
			{
				// The dialog lists every loaded plugin of type T. A sticky choice is stored as the
				// plugin's full type name, the same string the lookup below matches against.
				var f = new ActionSelectForm(controller.Plugins.OfType<T>().Cast<IPlugin>().ToList());
				// Any result other than Cancel is taken as a choice, so f.Plugin is used as the
				// handler.
				var r = controller.UIManager.ShowDialog(f);

				// Cancelled on the form
				if (r == System.Windows.Forms.DialogResult.Cancel)
					return default(T);

				// User wishes to remember their choice
				if (f.MakeSticky)
				{
					action.Implementation = f.Plugin.GetType().ToString();
					if (!Configuration.Current.Settings.Actions.Contains(action))
						Configuration.Current.Settings.Actions.Add(action);
				}

				// Return the chosen plugin
				return (T)f.Plugin;
			}
			else  // Use selection made previously as recorded in the TN configuration
			{
				// Matching is by full type name. If no loaded plugin has the configured name, Find
				// yields null, and Execute then returns false instead of handling the link.
				IPlugin plugin = controller.Plugins.Find(x => x.GetType().ToString() == action.Implementation);
				return (T)plugin;

			}
		}
	}
}
