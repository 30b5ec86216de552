/*
 * After an import, zooms to the combined extents of the new layers. Two settings control this:
 * ZoomToImportedExtents turns it on, and PromptZoomToImportedExtents asks first. When the setting
 * is off or nothing has extents, Execute returns true without zooming.
 */
namespace TalsaTor.Core
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using TalsaTor.Data;
	using TalsaTor.Geographic;
	using TalsaTor.Interfaces;

	public class ZoomToImportedExtents : Command
	{
		private readonly List<ILayer> m_layers;

		public ZoomToImportedExtents(List<ILayer> layers) => m_layers = layers;

		public override bool Execute(IController controller)
		{
			try
			{
				if (!Configuration.Current.Settings.Fields.Get<bool>("ZoomToImportedExtents"))
					return true;

				Extents extents = new Extents();

				// Each layer's extents are merged into one empty start value, so one layer far
				// away makes the combined area much larger.
				m_layers.ForEach(x => extents.Union(x.Extents));

				if (extents.IsNullOrEmpty())
					return true;

				if (Configuration.Current.Settings.Fields.Get<bool>("PromptZoomToImportedExtents"))
				{
					var result = controller.UIManager.Prompt("Confirm", "Show newly imported data?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, out bool suppress);

					// The stored flag is the opposite of the suppress choice. Ticking suppress
					// turns the prompt off, and later imports then zoom without asking.
					Configuration.Current.Settings.Fields.Set("PromptZoomToImportedExtents", !suppress);

					// Answering No skips only this zoom.
					if (result == DialogResult.Yes)
						controller.Execute(new ZoomToExtents(extents));
				}
				else
				{
					controller.Execute(new ZoomToExtents(extents));
				}

				// The result of ZoomToExtents is ignored, so true is returned once a zoom has been
				// requested.
				return true;
			}
			catch (Exception e)
			{
				Trace.TraceError("Error zooming imported layer extents:\r\n{0}", e);
				return false;
			}
		}
	}
}
