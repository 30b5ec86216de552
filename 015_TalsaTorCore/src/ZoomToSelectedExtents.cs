using System;
using System.Linq;
using System.Diagnostics;

namespace TalsaTor.Core
{
	/// <summary>
	/// Command that zooms the active map view to the extents of the first selected feature on the
	/// active layer; every precondition failure is traced and returns false instead of throwing.
	/// </summary>
	public class ZoomToSelectedExtents : Command
	{
		#region Methods

		#region ICommand Members		

		/// <summary>Executes this command object.</summary>
		/// <param name="controller">The controller on which to execute this command.</param>
		/// <returns>True if successful, False otherwise.</returns>
		public override bool Execute(TalsaTor.Interfaces.IController controller)
		{
			// Any exception from the controller, layer or zoom command is caught here, so callers
			// only ever see false.
			try
			{				
				//get the form.
				Interfaces.IMapView mapView = controller.GetActiveMapView();
				if (mapView == null)
				{
					Trace.TraceError("ZoomToSelectedExtents.Execute: could not find active map form");
					return false;
				}

				//get the active map
				Interfaces.ILayer layer = controller.Maps.Active?.Layers.Active;
				if (layer == null)
				{
					Trace.TraceWarning("ZoomToSelectedExtents.Execute: No layer selected");
					return false;
				}

				//check that the layer supports selection
				Interfaces.ISupportSelection selectable = layer as Interfaces.ISupportSelection;
				if (selectable == null)
				{
					Trace.TraceWarning("ZoomToSelectedExtents.Execute: Layer \"{0}\" does not support selection", layer.Name);
					return false;
				}

				//get the selected items on the map
				Interfaces.IFeature feature = selectable.GetSelected().FirstOrDefault();
				if (feature == null)
				{
					Trace.TraceWarning("ZoomToSelectedExtents.Execute: No items selected on layer \"{0}\"", layer.Name);
					return false;
				}

				//execute the zoom to extents command
				return controller.Execute<bool>(new ZoomToExtents(feature.Extents, mapView));
			}
			catch (Exception ex)
			{
                Trace.TraceError("Error zooming current map to it's extents:\r\n{0}", ex);
				return false;
			}
		}

        #endregion

        #endregion
    }
}
