/*
 * Zooms to one feature. It finds the layer that holds the feature and the window for that layer's
 * map, then runs ZoomToExtents with the feature's extents grown by 100 on each axis.
 */
namespace TalsaTor.Core
{
	using System;
	using TalsaTor.Geographic;
	using TalsaTor.Interfaces;

	public class ZoomToFeatureExtents : Command
	{
		private readonly IFeature m_feature;

		public ZoomToFeatureExtents(IFeature feature)
		{
			// The null check is made here, so Execute can use m_feature without checking it.
			if (feature == null)
				throw new ArgumentNullException(nameof(feature));
			m_feature = feature;
		}

		public override bool Execute(IController controller)
		{
			var layer = controller.Maps.FindLayer(m_feature);
			var container = layer as IFeatureContainer;
			// A layer that is found but is not an IFeatureContainer is treated the same as no
			// layer.
			if (layer == null || container == null)
			{
				Trace.TraceError("ShowFeature.Execute: could not find layer");
				return false;
			}

			var form = controller.UIManager.FindWindow(layer.Map);
			if (form == null)
			{
				Trace.TraceError("ShowFeature.Execute: could not find form");
				return false;
			}

			var extents = m_feature.Extents.Clone().Inflate(100, 100);
			// The result of ZoomToExtents becomes this command's result.
			return controller.Execute(new ZoomToExtents(extents, form));
		}
	}
}
