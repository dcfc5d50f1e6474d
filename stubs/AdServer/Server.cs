// Stand-in for the online ad and sign-in servers that the program reaches through the
// EngineSandBoxSection slots (App.config: http://127.0.0.1:8089/{phoenix,beidou,login,ao,v3,json}):
// the SOAP services (com.phoenix.v2/v3 proxies, GarveRel.Beidou.OnlineService.Proxy, the news
// service), the Phoenix JSON API (JSONAPIService), the login service (EditorLoginServiceEncap),
// the server time (CommonUtil.EncryptToken/GetServerTime, the connection tests' Date header) and the files that download and report
// calls hand out. Listens on 127.0.0.1 only; answers from the Store.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AdServer
{
    public sealed class Server : IDisposable
    {
        static readonly XNamespace SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace CommonNs = "http://api.baidu.com/sem/common/v2";
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        readonly HttpListener listener = new HttpListener();
        Thread loop;

        public Store Store { get; private set; }
        public Files Files { get; private set; }
        public Traces Traces { get; private set; }
        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }
        /// <summary>Write the store back to its file after each call that changed it.</summary>
        public bool SaveChanges { get; set; }

        public Server(Store store, int port)
        {
            Store = store;
            Port = port;
            Files = new Files(this);
            Traces = new Traces(store);
            listener.Prefixes.Add(BaseUrl + "/");
        }

        public void Start()
        {
            listener.Start();
            loop = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true };
            loop.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        void Handle(HttpListenerContext ctx)
        {
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                if (path.EndsWith("/trace", StringComparison.Ordinal)) { Traces.Take(ctx); return; }
                if (ctx.Request.HttpMethod == "GET" || ctx.Request.HttpMethod == "HEAD")
                {
                    if (path.Contains("/files/")) Files.Serve(ctx);
                    // Any other GET is the server time: milliseconds since 1970 (UTC), as text.
                    else Reply(ctx, 200, "text/plain", Encoding.ASCII.GetBytes(((long)(DateTime.UtcNow - Epoch).TotalMilliseconds).ToString()));
                }
                else if (!string.IsNullOrEmpty(ctx.Request.Headers["SOAPAction"]))
                    Soap(ctx);
                else if (path.EndsWith("/LoginService", StringComparison.Ordinal))
                    Login(ctx);
                else
                    Json(ctx);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try { Reply(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message)); } catch (Exception) { }
            }
        }

        public static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            if (ctx.Request.HttpMethod != "HEAD") ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        internal static byte[] ReadBody(HttpListenerRequest request)
        {
            using (MemoryStream m = new MemoryStream())
            {
                request.InputStream.CopyTo(m);
                return m.ToArray();
            }
        }

        /// <summary>A UTF-8 body as text, without a byte order mark.</summary>
        static string Text(byte[] body)
        {
            return Encoding.UTF8.GetString(body).TrimStart('\uFEFF');
        }

        // ---- SOAP 1.1 (document/literal, wrapped) ----

        void Soap(HttpListenerContext ctx)
        {
            string action = ctx.Request.Headers["SOAPAction"].Trim('"');
            string method = action.Substring(action.LastIndexOf('/') + 1);
            string service = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            service = service.Substring(service.LastIndexOf('/') + 1);
            // The news service lives at a fixed path of its own; its operation names it.
            if (service == "service.fcgi") service = action.Split('/').Reverse().Skip(1).First();

            XDocument doc = XDocument.Parse(Text(ReadBody(ctx.Request)));
            XElement body = doc.Root.Element(SoapNs + "Body");
            XElement request = body.Elements().First();
            XElement auth = doc.Root.Element(SoapNs + "Header")?.Elements().FirstOrDefault(e => e.Name.LocalName == "AuthHeader");

            Op op = Operations.Soap.Concat(Words.Soap).FirstOrDefault(o => o.Service == service && o.Method == method);
            if (op == null)
            {
                SoapFault(ctx, "soap:Client", "operation " + service + "." + method + " is not served by the stand-in server");
                return;
            }
            Call call = new Call { Request = request.HasElements ? (JObject)ToJson(request) : new JObject() };
            Execute(op, call, auth == null ? null : (string)auth.Elements().FirstOrDefault(e => e.Name.LocalName == "username"),
                auth == null ? null : (string)auth.Elements().FirstOrDefault(e => e.Name.LocalName == "password"));

            XNamespace ns = request.Name.Namespace;
            string responseName = request.Name.LocalName.EndsWith("Request", StringComparison.Ordinal)
                ? request.Name.LocalName.Substring(0, request.Name.LocalName.Length - "Request".Length) + "Response"
                : method + "Response";
            // The news and mobile services' elements are qualified; all other proxies read unqualified elements.
            XNamespace inner = service == "NewsService" || service == "MobileService" ? ns : XNamespace.None;
            XElement response = new XElement(ns + responseName);
            foreach (JProperty p in call.Response.Properties()) AddXml(response, inner + p.Name, p.Value);

            XElement header = new XElement(CommonNs + "ResHeader");
            JObject rh = ResHeader(call);
            foreach (JProperty p in rh.Properties()) AddXml(header, CommonNs + p.Name, p.Value, CommonNs);
            XDocument answer = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(SoapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNs),
                    new XElement(SoapNs + "Header", header),
                    new XElement(SoapNs + "Body", response)));
            Reply(ctx, 200, "text/xml; charset=utf-8", Xml(answer));
        }

        static void SoapFault(HttpListenerContext ctx, string code, string text)
        {
            XDocument fault = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(SoapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNs),
                    new XElement(SoapNs + "Body", new XElement(SoapNs + "Fault",
                        new XElement("faultcode", code), new XElement("faultstring", text)))));
            Reply(ctx, 500, "text/xml; charset=utf-8", Xml(fault));
        }

        static byte[] Xml(XDocument doc)
        {
            using (MemoryStream m = new MemoryStream())
            {
                using (StreamWriter w = new StreamWriter(m, new UTF8Encoding(false))) doc.Save(w, SaveOptions.DisableFormatting);
                return m.ToArray();
            }
        }

        /// <summary>An element as JSON: repeated child names become arrays, leaves strings, xsi:nil null.</summary>
        static JToken ToJson(XElement e)
        {
            if (e.Attributes().Any(a => a.Name.LocalName == "nil" && a.Value == "true")) return JValue.CreateNull();
            if (!e.HasElements) return new JValue(e.Value);
            JObject o = new JObject();
            foreach (IGrouping<string, XElement> g in e.Elements().GroupBy(c => c.Name.LocalName))
                o[g.Key] = g.Count() == 1 ? ToJson(g.First()) : new JArray(g.Select(ToJson));
            return o;
        }

        /// <summary>Writes a value as element(s) named name: an array as repeated elements, an object as children.</summary>
        static void AddXml(XElement parent, XName name, JToken value, XNamespace childNs = null)
        {
            if (value == null || value.Type == JTokenType.Null) return;
            XNamespace ns = childNs ?? name.Namespace;
            switch (value.Type)
            {
                case JTokenType.Array:
                    foreach (JToken item in value) AddXml(parent, name, item, childNs);
                    break;
                case JTokenType.Object:
                    XElement e = new XElement(name);
                    foreach (JProperty p in ((JObject)value).Properties().Where(p => p.Name != Files.Daily)) AddXml(e, ns + p.Name, p.Value, childNs);
                    parent.Add(e);
                    break;
                case JTokenType.Boolean:
                    parent.Add(new XElement(name, (bool)value ? "true" : "false"));
                    break;
                case JTokenType.Float:
                    parent.Add(new XElement(name, ((double)value).ToString("R", System.Globalization.CultureInfo.InvariantCulture)));
                    break;
                case JTokenType.Date:
                    parent.Add(new XElement(name, ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss")));
                    break;
                default:
                    parent.Add(new XElement(name, value.ToString()));
                    break;
            }
        }

        // ---- JSON API ----

        void Json(HttpListenerContext ctx)
        {
            string[] parts = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
            string service = parts.Length >= 2 ? parts[parts.Length - 2] : "";
            string method = parts[parts.Length - 1];
            Op op = Operations.Json.FirstOrDefault(o => o.Service == service && o.Method == method);
            if (op == null)
            {
                Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("operation " + service + "/" + method + " is not served by the stand-in server"));
                return;
            }
            JObject envelope = Store.Parse(Text(ReadBody(ctx.Request)));
            JObject header = envelope["header"] as JObject ?? new JObject();
            Call call = new Call { Request = envelope["body"] as JObject ?? new JObject() };
            Execute(op, call, (string)header["username"], (string)header["password"]);
            JObject answer = new JObject(new JProperty("header", ResHeader(call)), new JProperty("body", call.Response));
            foreach (JProperty p in answer.Descendants().OfType<JProperty>().Where(p => p.Name == Files.Daily).ToList()) p.Remove();
            Reply(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(answer.ToString(Formatting.None)));
        }

        /// <summary>Signs the caller in by the header's user and password (or session) and runs the operation.</summary>
        void Execute(Op op, Call call, string username, string password)
        {
            lock (Store.Gate)
            {
                call.User = Store.Authenticate(username, password);
                if (call.User == null)
                {
                    call.Failures.Add(new Failure(Store.CodePasswordInvalid, "user name or password is wrong", "_user", username ?? ""));
                    return;
                }
                Operations.Run(this, op, call);
                if (SaveChanges && op.Changes) Store.Save();
                // Each call uses quota: one unit per item, at least one; rquota is what is left.
                int used = Math.Max(1, call.Items);
                call.User["rquota"] = Math.Max(0, ((int?)call.User["rquota"] ?? 0) - used);
                call.Quota = used;
            }
        }

        /// <summary>The answer header: desc/status tell success (0), partial failure (1) or failure (2).</summary>
        static JObject ResHeader(Call call)
        {
            int status = call.Failures.Count == 0 ? 0 : call.User != null && call.Failures.Count < Math.Max(1, call.Items) ? 1 : 2;
            JObject h = new JObject();
            h["desc"] = status == 0 ? "success" : status == 1 ? "partial" : "failure";
            if (call.Failures.Count > 0)
                h["failures"] = new JArray(call.Failures.Select(f => new JObject(new JProperty("code", f.Code), new JProperty("message", f.Message),
                    new JProperty("position", f.Position), new JProperty("content", f.Content ?? ""))));
            h["oprs"] = call.Items;
            h["oprtime"] = 0;
            h["quota"] = call.Quota;
            h["rquota"] = call.User == null ? 0 : (int?)call.User["rquota"] ?? 0;
            h["status"] = status;
            return h;
        }

        // ---- login service: 8-byte header (byte 3: key version), then gzip("user|token|method|serial|" + JSON), RSA-encrypted for version 1 ----

        void Login(HttpListenerContext ctx)
        {
            byte[] data = ReadBody(ctx.Request);
            byte version = data.Length > 3 ? data[3] : (byte)0;
            // Key version 0 is a body without RSA; version 1 is encrypted with the public key of
            // LoginKey (login-key.xml). Any other version, or a body that does not decrypt, is refused.
            byte[] body = data.Length > 8 ? new byte[data.Length - 8] : null;
            if (body != null) Array.Copy(data, 8, body, 0, body.Length);
            if (body != null && version == LoginKeyVersion) body = LoginDecrypt(body);
            if (body == null || (version != 0 && version != LoginKeyVersion))
            {
                Reply(ctx, 200, "application/octet-stream", new byte[] { 0, 0x05, 0, version, 0, 0, 0, 0 });
                return;
            }
            string text;
            using (GZipStream zip = new GZipStream(new MemoryStream(body), CompressionMode.Decompress))
            using (StreamReader r = new StreamReader(zip, Encoding.UTF8)) text = r.ReadToEnd();
            string[] fields = text.Split(new[] { '|' }, 5);
            string name = fields[0], method = fields.Length > 2 ? fields[2] : "";
            JObject request = fields.Length > 4 && fields[4].Trim().Length > 0 ? Store.Parse(fields[4]) : new JObject();

            JObject answer;
            lock (Store.Gate)
            {
                JObject user = Store.FindUser(name);
                if (user == null)
                {
                    // Byte 1 = 0x0a: unknown user name.
                    Reply(ctx, 200, "application/octet-stream", new byte[] { 0, 0x0a, 0, version, 0, 0, 0, 0 });
                    return;
                }
                bool session = (long?)request["ucid"] == (long?)user["ucid"] && Store.HasSession(user, (string)request["st"]);
                switch (method)
                {
                    case "preLogin":
                        answer = new JObject(new JProperty("needAuthCode", false), new JProperty("authCode", null));
                        break;
                    case "doLogin":
                        if ((string)request["password"] != (string)user["password"])
                        {
                            // 132: not signed in; the client asks again.
                            answer = new JObject(new JProperty("retcode", 132), new JProperty("ucid", 0), new JProperty("st", null), new JProperty("istoken", 0));
                            break;
                        }
                        answer = new JObject(new JProperty("retcode", 0), new JProperty("ucid", user["ucid"]), new JProperty("st", Store.NewSession(user)),
                            new JProperty("istoken", (bool?)user["isToken"] == true ? 1 : 0));
                        if (SaveChanges) Store.Save();
                        break;
                    case "verifyQuestion":
                    case "sendSms":
                    case "verifySms":
                        // No further check is ever asked for; a known session passes, another is refused.
                        answer = new JObject(new JProperty("retcode", session ? 0 : method == "verifySms" ? 194 : 190), new JProperty("retmsg", ""), new JProperty("errortime", 0));
                        break;
                    default:
                        answer = new JObject(new JProperty("retcode", 502));
                        break;
                }
            }
            byte[] json = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            using (MemoryStream m = new MemoryStream())
            {
                m.Write(new byte[] { 0, 0, 0, version, 0, 0, 0, 0 }, 0, 8);
                using (GZipStream zip = new GZipStream(m, CompressionMode.Compress, true)) zip.Write(json, 0, json.Length);
                Reply(ctx, 200, "application/octet-stream", m.ToArray());
            }
        }

        /// <summary>The key version whose private key the server holds (login-key.xml beside the program).</summary>
        public const byte LoginKeyVersion = 1;
        static readonly string LoginKey = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "login-key.xml"));

        /// <summary>Undoes the client's RSA: blocks of key-size bytes, PKCS#1 v1.5; null when a block does not decrypt.</summary>
        static byte[] LoginDecrypt(byte[] data)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            using (MemoryStream m = new MemoryStream())
            {
                rsa.FromXmlString(LoginKey);
                int size = rsa.KeySize / 8;
                if (data.Length % size != 0) return null;
                try
                {
                    for (int i = 0; i < data.Length; i += size)
                    {
                        byte[] block = new byte[size];
                        Array.Copy(data, i, block, 0, size);
                        byte[] plain = rsa.Decrypt(block, false);
                        m.Write(plain, 0, plain.Length);
                    }
                }
                catch (CryptographicException) { return null; }
                return m.ToArray();
            }
        }

        // ---- account data the custom operations hand out ----

        public JToken PhoenixAccount(JObject user)
        {
            return Store.Platform(user, Store.Phoenix)["account"].DeepClone();
        }

        public JToken BeidouAccount(JObject user)
        {
            return Store.Platform(user, Store.Beidou)["account"].DeepClone();
        }

        /// <summary>The Phoenix accounts the user manages: its own.</summary>
        public JArray AccountList(JObject user)
        {
            return new JArray(new JObject(new JProperty("userid", Store.Platform(user, Store.Phoenix)["account"]["userid"]), new JProperty("username", user["username"])));
        }

        public JArray Roles(JObject user)
        {
            return (JArray)(user["roles"] ?? new JArray()).DeepClone();
        }

        /// <summary>Beidou accounts, paged by limit/offset, as getOuterInfos lists them.</summary>
        public JArray OuterInfos(Call c)
        {
            int offset = (int)(Store.ToLong(c.Request["offset"]) ?? 0), limit = (int)(Store.ToLong(c.Request["limit"]) ?? 500);
            JObject account = (JObject)Store.Platform(c.User, Store.Beidou)["account"];
            JArray all = new JArray(new JObject(new JProperty("userid", account["userid"]), new JProperty("username", account["username"] ?? c.User["username"])));
            return new JArray(all.Skip(offset).Take(limit));
        }

        public void UpdateAccount(Call c)
        {
            JObject account = (JObject)Store.Platform(c.User, Store.Phoenix)["account"];
            JObject update = c.Request["accountInfoType"] as JObject ?? new JObject();
            c.Items = 1;
            double? budget = Store.ToDouble(update["budget"]);
            // PhoenixAccountSyntaxValidator: a daily budget of 50 to 300000, a weekly one of 388 to 2100000.
            double min = (int?)Store.ToLong(update["budgetType"] ?? account["budgetType"]) == 2 ? 388 : 50;
            double max = min == 388 ? 2100000 : 300000;
            if (budget.HasValue && budget.Value != 0 && (budget < min || budget > max))
                c.Failures.Add(new Failure(Store.CodeRange, "budget must be between " + min + " and " + max, "_param.accountInfoType.budget", budget.ToString()));
            else
                foreach (JProperty p in update.Properties().Where(p => p.Name != "userid" && p.Value.Type != JTokenType.Null)) account[p.Name] = p.Value.DeepClone();
            c.Response["accountInfoType"] = account.DeepClone();
        }

        /// <summary>copyAd: each ad named into each group named, as a new ad.</summary>
        public void CopyAds(Call c)
        {
            List<long> groups = Store.Many(c.Request["groupIds"]).Select(t => Store.ToLong(t) ?? 0).ToList();
            List<long> ads = Store.Many(c.Request["adIds"]).Select(t => Store.ToLong(t) ?? 0).ToList();
            for (int i = 0; i < ads.Count; i++)
            {
                c.Items++;
                JObject ad = Store.Find(c.User, Store.BAd, ads[i]);
                if (ad == null)
                {
                    c.Failures.Add(new Failure(Store.CodeNotFound, "adId does not exist", "_param.adIds[" + i + "]", ads[i].ToString()));
                    continue;
                }
                for (int j = 0; j < groups.Count; j++)
                {
                    if (Store.Find(c.User, Store.BGroup, groups[j]) == null)
                    {
                        if (i == 0) c.Failures.Add(new Failure(Store.CodeNotFound, "groupId does not exist", "_param.groupIds[" + j + "]", groups[j].ToString()));
                        continue;
                    }
                    JObject copy = (JObject)ad.DeepClone();
                    copy["adId"] = Store.NewId();
                    copy["groupId"] = groups[j];
                    Store.Items(c.User, Store.BAd).Add(copy);
                }
            }
            c.Response["response"] = "success";
        }

        /// <summary>Whether the account (by userid) may show mobile ads, from its store entry.</summary>
        public void MobileInfo(Call c, string platform)
        {
            JObject account = (JObject)Store.Platform(c.User, platform)["account"];
            bool own = Store.ToLong(c.Request["userid"]) == Store.ToLong(account["userid"]);
            c.Response["mobileList"] = own && (bool?)account["mobileList"] == true;
            if (platform == Store.Phoenix)
            {
                c.Response["priceList"] = own && (bool?)account["priceList"] == true;
                c.Response["minPriceRatio"] = own ? account["minPriceRatio"] ?? 0 : 0;
            }
        }

        /// <summary>Every news item the store holds: the program deletes a cached item the answer
        /// lacks and rewrites one whose updateDate differs (NewsManager.UpdateNews).</summary>
        public JArray LatestNews(Call c)
        {
            return new JArray(Store.News.Children<JObject>().Select(n => n.DeepClone()));
        }
    }
}
