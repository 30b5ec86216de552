/*
 * Exports one layer through the plugin registered under FEATURE_EXPORT_ID, passing an empty path
 * and a one-item layer list. The layer is made active first and is left active afterwards. A
 * missing plugin or any exception is shown to the user, and Execute returns false.
 */
namespace TalsaTor.Core
{
	using System;
	using System.Collections.Generic;
	using TalsaTor.Interfaces;

	public class SaveFeaturesLayer : Command
	{
		private readonly ILayer? m_layer;

		public SaveFeaturesLayer(ILayer? layer) => m_layer = layer;

		public override bool Execute(IController controller)
		{
			try
			{
				if (m_layer == null)
				{
					Trace.TraceError("Error: layer is null when attempting to save layer");
					return false;
				}

				if (!m_layer.IsActive)
					m_layer.IsActive = true;

				var exportPlugin = controller.Plugins.GetPlugin<IExportPlugin>(PluginIDs.FEATURE_EXPORT_ID);
				if (exportPlugin == null)
				{
					controller.UIManager.DisplayError("Could not find the Layer Export plugin");
					return false;
				}

				// The return value is the export plugin's own result.
				return exportPlugin.Export(controller, "", new List<ILayer>() { m_layer });
			}
			catch (Exception e)
			{
				controller.UIManager.DisplayError(e, "Error exporting layer {0}", m_layer);
				return false;
			}
		}
	}
}
