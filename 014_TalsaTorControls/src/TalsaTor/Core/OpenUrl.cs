using System;
using TalsaTor.Controls;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Tools.WebBrowser;

namespace TalsaTor.Core
{
	/// <summary>
	/// Open a URL in a browser document window
	/// </summary>
	public class OpenUrl : Command<IForm>
	{
		/// <summary>
		/// Constructor, converting string to Uri
		/// </summary>
		/// <param name="url"></param>
		public OpenUrl(string url) => Uri = new Uri(url);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="uri"></param>
		public OpenUrl(Uri uri) => Uri = uri;

		/// <summary>
		/// This is set only by the constructors. The string overload builds the Uri there, so a
		/// malformed URL throws before Execute runs.
		/// </summary>
		private Uri Uri { get; }

		/// <summary>
		/// Do the working of the command by creating a browser control,
		/// opening it as a document window and navigating to the URL that
		/// has been provided at construction
		/// </summary>
		/// <param name="controller">IController</param>
		/// <returns>IForm</returns>
		public override IForm Execute(IController controller)
		{
			// Any failure while creating the control or opening the window is traced and reported
			// to the caller as a null form.
			try
			{
				// Create a control
				var c = new WebBrowserControl("Browser");

				// Open it as a DocumentWindow
				var result = controller.OpenWindow(c, DockAreas.Document, DockState.Document, null);
				// Navigation starts only after the control has been handed to the window manager.
				c.Url = Uri;

				return result;
			}
			catch (Exception ex)
			{
				Trace.TraceError("OpenUrl.Execute: Error:\r\n{0}", ex);
				return null;
			}
		}
	}
}
