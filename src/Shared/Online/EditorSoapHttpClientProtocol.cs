using System;
using System.Net;
using GarveRel.Shared.TraceManage;


namespace GarveRel.Shared.Online
{
    public class EditorSoapHttpClientProtocol : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// Every call carries the UUID header; the tracker header is added only when a source is
        /// set. With KeepAlive off, each call opens a new connection.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);
            request.Headers.Add("UUID", TraceUtils.GetInstance().SerialNumber);
            if (!string.IsNullOrEmpty(TraceUtils.GetInstance().KRServiceCallSource))
            {
                request.Headers.Add("tracker", TraceUtils.GetInstance().KRServiceCallSource);
            }
            if (request is HttpWebRequest)
            {
                (request as HttpWebRequest).KeepAlive = false;
            }
            return request;
        }
    }
}
