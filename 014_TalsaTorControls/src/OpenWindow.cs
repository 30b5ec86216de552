using System;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;
using DockContent = WeifenLuo.WinFormsUI.Docking.DockContent;

namespace TalsaTor.Controls
{
	/// <summary>
	/// Open or activate a window of type T
	/// </summary>
	/// <typeparam name="T">IForm</typeparam>
	public partial class OpenWindow<T> : Command<IForm> where T : IPluginControl, new()
	{
		private readonly DockAreas m_dockAreas;
		private readonly DockState m_dockState;
		private readonly System.Drawing.Icon m_icon;
		private readonly IPlugin m_plugin;
		private IControl m_control;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="plugin">IPlugin</param>
		/// <param name="icon">Icon to use</param>
		/// <param name="dockAreas">DockAreas</param>
		/// <param name="dockState">DockState</param>
		[System.Diagnostics.DebuggerStepThrough]
		public OpenWindow(IPlugin plugin, System.Drawing.Icon icon = null, DockAreas dockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document, DockState dockState = DockState.Float)
		{
			m_plugin = plugin;
			Trace.Assert(m_plugin != null);
			// A null icon falls back to the plugin's own icon.
			m_icon = icon ?? plugin.Icon;
			m_dockAreas = dockAreas;
			m_dockState = dockState;
		}

		/// <summary>
		/// Display existing window or create one of the plugin's type.
		/// </summary>
		/// <param name="controller">IController</param>
		/// <returns>IForm</returns>
		public override IForm Execute(IController controller)
		{
			try
			{
				// At most one window per control type T is used: an existing one is activated and
				// returned instead of opening a second.
				var form = controller.UIManager.FindControl<T>();

				if (form != null)
				{
					// Need to test if form is DockContent; only DockContent will activate/show properly
					if (form is DockContent content)
					{
						// DockContent is activated through the docking library so that a hidden or
						// auto-hidden pane is also shown.
						content.DoActivate();
					}
					else
					{
						form.Activate();
						form.BringToFront();
					}

					return form;
				}

				var mainForm = controller.MainForm;
				// With no main form there is nothing to dock into, so nothing is created.
				if (mainForm == null)
					return null;

				// Creating and docking the control has to run on the main form's thread. The form
				// variable is assigned inside the delegate and read after it.
				mainForm.InvokeIfRequired(x =>
				{
					form = Open(controller);
				});

				return form;
			}
			catch (Exception ex)
			{
				Trace.TraceError("OpenWindow.Execute: Error:\r\n{0}", ex);
				return null;
			}
		}

		private IForm Open(IController controller)
		{
			// Create control with plugin and the dockAreas in the parameter

			m_control = Create(controller);
			if (m_control == null)
			{
				Trace.TraceError("OpenWindow.Execute: Error creating control");
				return null;
			}

			// Pass through the name of the plugin for the settings service
			m_control.Tag = m_plugin?.GetType().ToString();

			var win = controller.OpenWindow(m_control, m_dockAreas, m_dockState, m_icon);
			return win;
		}
	}
}
