/*
 * Turns the asynchronous BeginGetResponse/EndGetResponse pair into a blocking call. A callback
 * stores the response or exception in locals shared with the caller and then signals an event. The
 * caller returns at once if the callback ran inline, and otherwise waits up to the timeout.
 */
using System;
using System.Threading;
using System.Net;

namespace TalsaTor.Tiles
{
    public static class HttpWebRequestExtensions
    {
        /// <summary>
        /// A null timeout becomes -1 for WaitOne, which waits without limit.
        /// </summary>
        public static HttpWebResponse GetSyncResponse(this HttpWebRequest request, int? timeout)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            var waitHandle = new AutoResetEvent(false);

            HttpWebResponse response = null;
            Exception exception = null;

            var ar = request.BeginGetResponse(iar =>
            {
                try
                {
                    try
                    {
                        response = (HttpWebResponse)request.EndGetResponse(iar);
                    }
                    catch (WebException ex)
                    {
                        // A cancelled request, such as one stopped by the Abort below, records no
                        // error, so both response and exception stay null.
                        if (ex.Status != WebExceptionStatus.RequestCanceled)
                            exception = ex;
                    }
                    catch (Exception e)
                    {
                        exception = e;
                    }
                }
                finally
                {
                    // Set in finally so the waiting caller wakes even if storing the result
                    // throws.
                    waitHandle.Set();
                }
            }, null);

            // When the callback ran on this thread the response or error is already set, so no
            // wait is needed.
            if (ar.CompletedSynchronously)
            {
                if (exception != null)
                    throw exception;
                return response;
            }

            // On timeout, a response that arrived just late is still returned. Otherwise the
            // request is aborted and a TimeoutException is thrown, even when Abort itself fails.
            if (!waitHandle.WaitOne(timeout ?? -1))
            {
                try
                {
                    if (response != null)
                        return response;

                    if (request != null)
                        request.Abort();
                }
                catch
                {
                    throw new TimeoutException("No response received in time.");
                }

                throw new TimeoutException("No response received in time.");
            }

            if (exception != null)
                throw exception;

            return response;
        }
    }
}
