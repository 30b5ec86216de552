using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
	/// <summary>The actions performed by this command is up to the calling plugin, however
	/// this might involve creating one or more form views, popping up a dialog, 
	/// or perhaps creating a panel that is display in the map form's side panel.</summary>
	public class EditFeatureProperties : ICommand<bool>
	{
		#region Fields        

		private readonly IFeature m_feature;
		private readonly string m_aspects;

		#endregion

		#region Constructors

		/// <summary>Constructs a new instance of the EditFeatureProperties object.</summary>
		[DebuggerStepThrough]
		public EditFeatureProperties(IFeature feature, string aspects = "")
		{           
			m_feature = feature;
			m_aspects = aspects;
		} 

		#endregion

		#region Methods
		#region ICommand Members

		/// <summary>
		/// Returns plugins that support the feature, ordered by Index; the sequence is lazy and is
		/// evaluated when Execute enumerates it.
		/// </summary>
		private static IEnumerable<IFeatureAspectEdit> GetAspects(IController controller, IFeature feature, string aspects)
		{
			//get a list of all plugins that support this type
			IEnumerable<IFeatureAspectEdit> plugins = controller.Plugins.OfType<IFeatureAspectEdit>()
						.Where(x => x.IsSupported(feature))
						.OrderBy(x => x.Index);

			//filter on aspects
			if (!string.IsNullOrEmpty(aspects))
			{
				// Names are split on commas without trimming, so "Style, Notes" matches "Notes"
				// only with its leading space.
				var aspectNames = aspects.Split(',');
				plugins = plugins.Where(x => aspectNames.Contains(x.Type));
			}

			return plugins;
		}

		/// <summary>Executes this command object.</summary>
		/// <param name="controller">The controller on which to execute this command.</param>
		/// <returns>True if successful, False otherwise.</returns>
		public bool Execute(IController controller)
		{ 
			if (m_feature == null)
			{
				Trace.TraceError("EditFeatureProperties: Feature is null");
				return false;
			}

			var plugins = GetAspects(controller, m_feature, m_aspects);
			IDockForm mainWindow = null;
			
			foreach (IFeatureAspectEdit plugin in plugins)
			{
				try
				{					
					var ctrl = plugin.Create(controller, m_feature);
					// A plugin returning a non-Control aborts the whole command with false, even
					// if earlier aspects already opened windows.
					if (ctrl == null || !(ctrl is Control))
					{
						Trace.TraceWarning("EditFeatureProperties: Aspect control from plugin {0} not of the correct type", plugin.Name);
						ctrl = null;
						return false;
					}

					// The first successful aspect becomes the main window; later aspects are shown
					// owned by it, or handed to the UI manager if they are not dock forms.
					if (mainWindow == null)
					{
						var window = controller.OpenWindow(ctrl, DockAreas.Float | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.Document, DockState.Float, plugin.Icon);
						window.Text = plugin.Name;
						mainWindow = window as IDockForm;
					}
					else
					{
						var window = controller.CreateWindow(ctrl, DockAreas.Float | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.Document, DockState.Float, plugin.Icon);
                        window.Text = plugin.Name;
						if (window is IDockForm)
                            (window as IDockForm).Show(mainWindow);
                        else controller.UIManager.ShowWindow(window);
					}
				}
				catch (System.Exception ex)
				{
					// An exception in one aspect is logged and the loop continues with the next
					// plugin.
					Trace.TraceError("EditFeatureProperties: Error opening aspect {0}\r\n{1}", plugin.Name, ex);
				}
			}

			// False when no plugin produced a window, including the case of an empty or fully
			// filtered plugin list.
			if (mainWindow == null)
				return false;

			mainWindow.Show(DockState.Unknown);
			mainWindow.Activate();
			return true;
		}

			#endregion
		#endregion
    }
}
