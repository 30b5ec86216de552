using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrideLix.WebBrowser2
{
    /// <summary>
    /// How a new window was asked for.
    /// </summary>
    [Flags]
    public enum UrlContext
    {
        None = 0,
        HyperLink = 1,
        AutoClick = 2,
        Submit = 4
    }

    /// <summary>
    /// A navigation that handlers may cancel.
    /// </summary>
    public class BrowserNavigatingEventArgs : CancelEventArgs
    {
        public BrowserNavigatingEventArgs(Uri url, UrlContext navigationContext)
        {
            Url = url;
            NavigationContext = navigationContext;
        }

        public Uri Url { get; }

        public UrlContext NavigationContext { get; }
    }

    /// <summary>
    /// The browser control with events for a finished download and a new window request.
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        /// <summary>
        /// Raised when the page and its parts have been downloaded.
        /// </summary>
        public event EventHandler DownloadComplete;

        /// <summary>
        /// Raised before a new window opens; Cancel stops it.
        /// </summary>
        public event EventHandler<BrowserNavigatingEventArgs> StartNewWindow;

        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);
            DownloadComplete?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnNewWindow(CancelEventArgs e)
        {
            // A link under the pointer marks the request as a hyperlink; otherwise it came from script.
            var link = Document?.ActiveElement?.TagName;
            var args = new BrowserNavigatingEventArgs(null, string.Equals(link, "A", StringComparison.OrdinalIgnoreCase) ? UrlContext.HyperLink : UrlContext.None);
            StartNewWindow?.Invoke(this, args);
            e.Cancel = args.Cancel;
            base.OnNewWindow(e);
        }
    }
}
