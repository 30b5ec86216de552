using System.Collections.Generic;
using System.Linq;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor.Controls
{
	/// <summary>
	/// Open the Features form showing a collection of features
	/// </summary>
	public class ShowFeatureCollection : Command<IForm>
	{
		private readonly IEnumerable<IFeature> m_collection;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="collection">Features</param>
		public ShowFeatureCollection(IEnumerable<IFeature> collection) => m_collection = collection;

		/// <summary>
		/// Open the form and show the features in it.
		/// </summary>
		/// <param name="controller">IController</param>
		/// <returns>IForm</returns>
		public override IForm Execute(IController controller)
		{
			try
			{
				// The existing features window is reused if there is one. The features are copied
				// into a list here, so the sequence is enumerated once, at this point.
				var c = controller.UIManager.FindOrCreateWindow<FeatureCollectionForm>();
				c.Features = m_collection.ToList();

				if (c == null)
				{
					Trace.TraceError("ShowFeatureCollection.Execute: Couldn't create layers form");
					return null;
				}

				// The window is opened with the controller's default dock settings.
				return controller.OpenWindow(c);
			}
			catch (System.Exception ex)
			{
				controller.UIManager.DisplayError(ex, "ShowFeatureCollection.Execute: Error opening layers window");
				return null;
			}
		}
	}
}
