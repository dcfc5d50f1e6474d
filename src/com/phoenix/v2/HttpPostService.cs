using System.IO;
using System.Net;

namespace com.phoenix.v2
{
    /// <summary>
    /// Posts raw bytes to a URL and returns the raw answer (the login service's transport).
    /// </summary>
    public static class HttpPostService
    {
        /// <summary>
        /// timeout is in milliseconds.
        /// </summary>
        public static byte[] HttpPost(string url, int timeout, byte[] data)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/octet-stream";
            request.Timeout = timeout;
            request.KeepAlive = false;
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }

            using (WebResponse response = request.GetResponse())
            using (Stream responseStream = response.GetResponseStream())
            using (MemoryStream output = new MemoryStream())
            {
                responseStream.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
