using System;
using System.IO;
using System.Net;
using System.Text;
using com.phoenix.v2;
using GarveRel.Shared.TraceManage;
using Newtonsoft.Json;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Client of the Phoenix JSON API (v3). A call posts the envelope {header: AuthHeader,
    /// body: request} to ServiceHostV3/{service}/{method} and reads back {header: ResHeader,
    /// body: response}. As in the SOAP proxies, the header's token is time-stamped on every
    /// read of AuthHeaderValue, and the response header is checked for token failures.
    /// </summary>
    public class JSONAPIService
    {
        private readonly ServiceType serviceType;
        private AuthHeader authHeaderValueField;
        private ResHeader resHeaderValueField;
        private string rawToken;

        public JSONAPIService(ServiceType serviceType, int timeout)
        {
            this.serviceType = serviceType;
            this.Timeout = timeout;
        }

        /// <summary>
        /// Milliseconds a call may take.
        /// </summary>
        public int Timeout { get; set; }

        public AuthHeader AuthHeaderValue
        {
            get
            {
                this.authHeaderValueField.token = CommonUtil.EncryptToken(this.authHeaderValueField.username, this.rawToken);
                return this.authHeaderValueField;
            }
            set
            {
                this.authHeaderValueField = value;
                this.rawToken = this.authHeaderValueField.token;
            }
        }

        public ResHeader ResHeaderValue
        {
            get
            {
                return this.resHeaderValueField;
            }
            set
            {
                this.resHeaderValueField = value;
                CommonUtil.CheckTokenResHeader(this.resHeaderValueField);
            }
        }

        public string Url
        {
            get { return PhoenixSandBoxSwitcher.ServiceHostV3 + "/" + serviceType; }
        }

        /// <summary>
        /// Calls one method of the service and returns the body of its answer (null when the
        /// answer has none); the answer's header is left in ResHeaderValue.
        /// </summary>
        public TResponse DoRequest<TRequest, TResponse>(string methodName, TRequest request)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            string json = JsonConvert.SerializeObject(new JSONEnvelop<AuthHeader, TRequest>(AuthHeaderValue, request), settings);
            byte[] data = Encoding.UTF8.GetBytes(json);

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(Url + "/" + methodName);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Timeout = Timeout;
            webRequest.KeepAlive = false;
            webRequest.Headers.Add("UUID", TraceUtils.GetInstance().SerialNumber);
            webRequest.ContentLength = data.Length;
            using (Stream stream = webRequest.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }

            string answer;
            using (WebResponse webResponse = webRequest.GetResponse())
            using (StreamReader reader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
            {
                answer = reader.ReadToEnd();
            }

            JSONEnvelop<ResHeader, TResponse> envelope = JsonConvert.DeserializeObject<JSONEnvelop<ResHeader, TResponse>>(answer, settings);
            if (envelope == null)
            {
                ResHeaderValue = null;
                return default(TResponse);
            }
            ResHeaderValue = envelope.header;
            return envelope.body;
        }
    }
}
