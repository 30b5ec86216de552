/*
 * Exports one layer as a layer template through the plugin registered under
 * LAYER_TEMPLATE_EXPORT_ID. A null layer is only traced. A missing plugin or any exception is
 * shown to the user, and Execute returns false.
 */
using System;
using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
	public class SaveLayerTemplate : Command
	{
		private readonly ILayer? m_layer;
		private readonly string? m_path;

		public SaveLayerTemplate(ILayer? layer, string path = "")
		{
			m_layer = layer;
			m_path = path;
		}

		public override bool Execute(IController controller)
		{
			try
			{
				if (m_layer == null)
				{
					Trace.TraceError("SaveLayerTemplate.Execute: layer is null when attempting to save layer");
					return false;
				}

				var exportPlugin = controller.Plugins.GetPlugin<IExportPlugin>(PluginIDs.LAYER_TEMPLATE_EXPORT_ID);
				if (exportPlugin == null)
				{
					controller.UIManager.DisplayError("Could not find the Layer Export plugin");
					return false;
				}

				// An empty or null path is passed on as null, and any other path is passed as
				// given. The plugin's result becomes the command's result.
				return m_path.IsNullOrEmpty()
							? exportPlugin.Export(controller, null, new ILayer[] { m_layer })
							: exportPlugin.Export(controller, m_path, new ILayer[] { m_layer });
			}
			catch (Exception e)
			{
				controller.UIManager.DisplayError(e, "Error exporting layer {0}", m_layer);
				return false;
			}
		}
	}
}
