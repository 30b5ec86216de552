namespace TalsaTor.Data
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Net;

	using global::TalsaTor.Common;

	#endregion

    [Serializable]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	public class UrlTypeCollection : List<UrlType>
	{
        /// <summary>
        /// Excluded from binary serialization, so a deserialized collection starts with no client.
        /// </summary>
        [System.NonSerialized]
        private WebClient m_client;
        /// <summary>
        /// Set only after a download has started without throwing, so GetClient can rebuild a
        /// client for that url.
        /// </summary>
        private UrlType m_validUrl;

        /// <summary>
        /// cancels current file download if any
        /// </summary>
        public void CancelAsync()
        {
            // No-op when no download was ever started or the client is idle.
            if (m_client != null && m_client.IsBusy)
                m_client.CancelAsync();
        }

        /// <summary>
        /// downloads data async from the first valid data url and saves it to a file,
        /// will download from first valid url
        /// </summary>
        /// <param name="fileName">the full file path to download to</param>
        public bool DownloadFileAsync(string fileName)
        {
            // Only one download per collection at a time; a second call while busy throws instead
            // of starting another.
            if (m_client != null && m_client.IsBusy)
                throw new Exception($"client is already busy downloading from {m_client.BaseAddress}");

            // run through the data formats to download the file for
            // if any fail, we eventually download with our best guess
            foreach (var url in this)
            {
                // Urls are tried in list order. Any that throws while starting is logged and
                // skipped. An empty list, or one where every url fails, returns false.
                try
                {
                    m_client = url.CreateClient();

                    // connect event handlers
                    this.m_client.DownloadProgressChanged += this.Client_DownloadProgressChanged;
                    this.m_client.DownloadFileCompleted += this.Client_DownloadFileCompleted;

                    // download the file
                    this.m_client.DownloadFileAsync(url.Uri, fileName);
                    // Recorded before returning, so it always names the url whose download was
                    // started.
                    m_validUrl = url;
                    return true;
                }
                catch (Exception ex)
                {
                    // if we have an error attempting to download, that is the url not working
                    // we go to the next one and hope for the best
                    System.Diagnostics.Trace.TraceError("Error downloading from {0} to {1}:\r\n{2}", url.Path, fileName, ex);
                    m_client?.Dispose();
                }
            }

            return false;
        }

        /// <summary>
        /// when the download completes, clean up and pass it on with this object
        /// </summary>
        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Handlers are unhooked before the completed event is passed on, so this client raises
            // nothing further here.
            this.m_client.DownloadProgressChanged -= this.Client_DownloadProgressChanged;
            this.m_client.DownloadFileCompleted -= this.Client_DownloadFileCompleted;
            var webClient = sender as WebClient;
            webClient.Dispose();

            // Subscribers get this collection as sender, not the web client.
            DownloadFileCompleted.Fire(this, e);
        }

        public event AsyncCompletedEventHandler DownloadFileCompleted;

        /// <summary>
        /// pass on the download percent changed event with this object
        /// </summary>
        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Progress is re-raised with this collection as sender.
            DownloadProgressChanged.Fire(this, e);
        }

        public event DownloadProgressChangedEventHandler DownloadProgressChanged;

        /// <summary>
        /// adds a download url to the collection in a chainable form
        /// </summary>
        /// <param name="urlType">the url to add to the collection</param>
        /// <returns>the collection just added to</returns>
        public UrlTypeCollection AddItem(UrlType urlType)
        {
            // Adds the url even if it is already present.
            base.Add(urlType);
            return this;
        }

        /// <summary>
        /// returns a new webclient setup for the last url that was used in DownloadFileAsync
        /// </summary>
        /// <returns>the web client used previously for downloading a file</returns>
        public WebClient GetClient()
        {
            // Null until a download has started. Each call builds a new client rather than
            // returning the one used.
            return m_validUrl?.CreateClient();
        }
    }
}
