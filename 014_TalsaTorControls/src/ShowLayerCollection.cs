using TalsaTor.Core;
using TalsaTor.Interfaces;
using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor.Controls
{
	/// <summary>
	/// Open the Layer Collection window
	/// </summary>
	public class ShowLayerCollection : Command<IForm>
	{
		private readonly ILayerCollection m_collection;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="collection">LayerCollection</param>
		public ShowLayerCollection(ILayerCollection collection) => m_collection = collection;

		/// <summary>
		/// Main method that opens the Layer Collection window.
		/// </summary>
		/// <param name="controller">IController</param>
		/// <returns>IForm</returns>
		public override IForm Execute(IController controller)
		{
			try
			{
				// The existing layers window is reused if there is one, so its layer list is
				// replaced with this collection.
				var c = controller.UIManager.FindOrCreateWindow<LayerCollectionForm>();
				c.Layers = m_collection;

				if (c == null)
				{
					Trace.TraceError("ShowLayerCollection.Execute: Couldn't create layers form");
					return null;
				}

				// The window is opened with the controller's default dock settings.
				return controller.OpenWindow(c);
			}
			catch (System.Exception ex)
			{
				// Errors are shown to the user rather than only traced.
				controller.UIManager.DisplayError(ex, "ShowLayerCollection.Execute: Error opening layers window");
				return null;
			}
		}
	}
}
