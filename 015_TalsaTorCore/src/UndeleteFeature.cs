namespace TalsaTor.Core
{
	using System;
	using PrideLix.EventBroker;
	using TalsaTor.Interfaces;

	/// <summary>
	/// Restores a deleted feature on a layer that supports undo. The restored item is then
	/// published with FeatureChanged, and the layer's window is refreshed through RefreshWindow. A
	/// null layer, a layer without ISupportUndo, or an exception is traced, and Execute returns
	/// false.
	/// </summary>
	public class UndeleteFeature : Command
	{
		public UndeleteFeature(ILayer? item) => this.Layer = item;

		private ILayer? Layer { get; set; }

		[EventPublication("event:Map/Layer/Feature/Changed")]
		public event EventHandler<FeatureLayerEventArgs>? FeatureChanged;

		public override bool Execute(IController controller)
		{
			try
			{
				if (this.Layer == null)
				{
					Trace.TraceError("UndeleteItem.Execute: Layer is null");
					return false;
				}

				if (!(this.Layer is ISupportUndo layer))
				{
					Trace.TraceError("UndeleteItem.Execute: Layer \"{0}\" does not support undo", this.Layer);
					return false;
				}

				// The item that Undelete returns is the one named in the event.
				var curItem = layer.Undelete();
				// If the layer is not an IFeatureContainer, the event carries null for the
				// container.
				FeatureChanged?.Invoke(this, new FeatureLayerEventArgs(curItem, this.Layer as IFeatureContainer));
				controller.Execute(new RefreshWindow(this.Layer));
				return true;
			}
			catch (Exception ex)
			{
				Trace.TraceError("UndeleteItem.Execute: Error undeleting feature:\r\n{0}", ex);
				return false;
			}
		}
	}
}
