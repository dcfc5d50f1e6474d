using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Sends trace and statistics data to the trace server at URL. Parameters travel in the query
    /// string; a POST carries the given bytes as its body, or the parameters form-encoded when it
    /// has none. The reply text of the last call is kept in HttpResponseContent.
    /// </summary>
    public class HttpUtils
    {
        public enum HttpMethod
        {
            GET,
            POST,
        }

        /// <summary>
        /// Longest key-value text that callers put into one query parameter before they split it
        /// over several requests.
        /// </summary>
        public const int MAX_QUERYSTRING_LEN = 1024;

        private const int TimeoutMilliseconds = 15000;

        /// <summary>
        /// The trace server; the setting "TraceServerUrl" of the program's configuration sets it,
        /// Pandora.config may replace it (TraceUtils).
        /// </summary>
        public static string URL = ConfigService.GetConfigService<IFileConfig>()["TraceServerUrl"] ?? "http://127.0.0.1:8300/trace";

        private static readonly object syncObj = new object();
        private static HttpUtils instance;

        private HttpUtils()
        {
        }

        public static HttpUtils GetInstance()
        {
            if (instance == null)
            {
                lock (syncObj)
                {
                    if (instance == null)
                        instance = new HttpUtils();
                }
            }
            return instance;
        }

        public string HttpResponseContent { get; private set; }

        /// <summary>
        /// Returns true when the server answered 200 OK; HttpResponseContent then holds its reply.
        /// Any failure is logged and gives false with an empty reply.
        /// </summary>
        public bool DoWork(string userAgent, Dictionary<string, string> parameters, HttpMethod method, byte[] body, bool keepAlive)
        {
            this.HttpResponseContent = string.Empty;
            try
            {
                string query = BuildQuery(parameters);
                string url = URL;
                byte[] content = body;
                if (method == HttpMethod.GET || body != null)
                {
                    if (query.Length > 0)
                        url += (url.Contains("?") ? "&" : "?") + query;
                }
                else
                {
                    content = Encoding.UTF8.GetBytes(query);
                }

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method.ToString();
                request.UserAgent = userAgent;
                request.KeepAlive = keepAlive;
                request.Timeout = TimeoutMilliseconds;
                if (method == HttpMethod.POST)
                {
                    request.ContentType = body != null ? "application/octet-stream" : "application/x-www-form-urlencoded";
                    request.ContentLength = content.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(content, 0, content.Length);
                    }
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    this.HttpResponseContent = reader.ReadToEnd();
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception ex)
            {
                LogUtil.Warn("Trace request failed: " + ex.Message);
                return false;
            }
        }

        private static string BuildQuery(Dictionary<string, string> parameters)
        {
            StringBuilder sb = new StringBuilder();
            if (parameters == null)
                return string.Empty;
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                if (sb.Length > 0)
                    sb.Append('&');
                sb.Append(HttpUtility.UrlEncode(pair.Key)).Append('=').Append(HttpUtility.UrlEncode(pair.Value ?? string.Empty));
            }
            return sb.ToString();
        }
    }
}
