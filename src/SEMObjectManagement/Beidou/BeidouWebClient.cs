using System;
using System.Net;
using System.Threading;

namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Web client for the Beidou image downloads: an asynchronous file download that is cancelled
    /// when it has not finished within Timeout seconds (DownloadFileCompleted then reports it as
    /// cancelled).
    /// </summary>
    public class BeidouWebClient : WebClient
    {
        /// <summary>
        /// Seconds a download may take; 0 or less waits without limit.
        /// </summary>
        public int Timeout { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            if (Timeout > 0)
            {
                request.Timeout = Timeout * 1000;
            }
            return request;
        }

        public void DownloadFileAsyncWithTimeout(Uri address, string fileName, object userToken)
        {
            Timer timer = null;
            if (Timeout > 0)
            {
                timer = new Timer(state => CancelAsync(), null, Timeout * 1000, System.Threading.Timeout.Infinite);
                DownloadFileCompleted += (sender, e) => timer.Dispose();
            }
            DownloadFileAsync(address, fileName, userToken);
        }
    }
}
