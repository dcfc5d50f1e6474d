using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using GarveRel.OptionConfig;
using GarveRel.Shared.ConfigManage;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The stand-in ad server (stubs/AdServer) as the program reaches it: at the addresses of the
    /// program's EngineSandBoxSection slots, over raw HTTP in the wire formats of the proxies
    /// (com.phoenix.v2/v3 SOAP, JSONAPIService, EditorLoginServiceEncap), which do not compile yet.
    /// </summary>
    public class AdServerTests : IDisposable
    {
        const string SmsV2 = "https://api.baidu.com/sem/sms/v2", SmsV3 = "https://api.baidu.com/sem/sms/v3";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Common = "http://api.baidu.com/sem/common/v2";

        readonly string storeFile;
        readonly AdServer.Server server;
        readonly string phoenix, login, v3;

        public AdServerTests()
        {
            storeFile = Path.Combine(Path.GetTempPath(), "adstore-" + Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(AdServer.Server).Assembly.Location), "store.json"), storeFile);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new AdServer.Server(new AdServer.Store(storeFile), port);
            server.Start();

            // The program's own slots (0 Phoenix, 2 login, 4 Phoenix V3), moved to the test's port.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = typeof(ConfigService).Assembly.Location + ".config" };
            EngineSandBoxSection slots = (EngineSandBoxSection)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSection("EngineSandBoxSection");
            Func<int, string> slot = i => new UriBuilder(slots.AllMappings[i].Url) { Port = port }.Uri.ToString().TrimEnd('/');
            phoenix = slot(0);
            login = slot(2);
            v3 = slot(4);
        }

        public void Dispose()
        {
            server.Dispose();
            File.Delete(storeFile);
        }

        /// <summary>A login-service call as EditorLoginServiceEncap posts it (key version 0: no RSA).</summary>
        private byte[] Login(string user, string method, string json)
        {
            byte[] body = Encoding.UTF8.GetBytes(user + "|token|" + method + "|SN|" + json);
            using (MemoryStream m = new MemoryStream())
            {
                m.Write(new byte[] { 0, 2, 0, 0, 0, 0, 0, 0 }, 0, 8);
                using (GZipStream zip = new GZipStream(m, CompressionMode.Compress, true)) zip.Write(body, 0, body.Length);
                using (WebClient client = new WebClient()) return client.UploadData(login + "/LoginService", m.ToArray());
            }
        }

        private static JObject LoginAnswer(byte[] reply)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(reply, 8, reply.Length - 8), CompressionMode.Decompress))
            using (StreamReader r = new StreamReader(zip)) return JObject.Parse(r.ReadToEnd());
        }

        /// <summary>A SOAP 1.1 call as SoapHttpClientProtocol sends it; returns the envelope answered.</summary>
        private static XElement CallSoap(string url, string action, XElement request, string user, string password)
        {
            XDocument envelope = new XDocument(new XElement(Soap + "Envelope",
                new XElement(Soap + "Header", new XElement(Common + "AuthHeader", new XElement(Common + "username", user), new XElement(Common + "password", password))),
                new XElement(Soap + "Body", request)));
            using (WebClient client = new WebClient())
            {
                client.Headers["SOAPAction"] = "\"" + action + "\"";
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                return XElement.Parse(client.UploadString(url, envelope.ToString()));
            }
        }

        /// <summary>A JSON API call as JSONAPIService posts it: {header: AuthHeader, body: request}.</summary>
        private JObject CallJson(string service, string method, JObject body)
        {
            JObject envelope = new JObject(new JProperty("header", new JObject(new JProperty("username", "alice"), new JProperty("password", "alice-pass-1"))), new JProperty("body", body));
            using (WebClient client = new WebClient())
                return JObject.Parse(client.UploadString(v3 + "/" + service + "/" + method, envelope.ToString()));
        }

        [Theory]
        [InlineData("alice", "alice-pass-1", 0x00, 0)]
        [InlineData("alice", "bob-pass-2", 0x00, 132)]
        [InlineData("nobody", "alice-pass-1", 0x0a, -1)]
        public void SignInChecksTheUserAndPasswordAgainstTheStore(string user, string password, int flag, int retcode)
        {
            byte[] reply = Login(user, "doLogin", "{\"password\":\"" + password + "\",\"authCode\":\"\",\"imgssid\":\"\"}");

            Assert.Equal(flag, reply[1]);
            if (retcode >= 0)
            {
                JObject answer = LoginAnswer(reply);
                Assert.Equal(retcode, (int)answer["retcode"]);
                Assert.Equal(retcode == 0, !string.IsNullOrEmpty((string)answer["st"]));
            }
        }

        [Fact]
        public void TheSignInSessionOpensTheAccountListAndAWrongPasswordIsRefused()
        {
            string session = (string)LoginAnswer(Login("alice", "doLogin", "{\"password\":\"alice-pass-1\"}"))["st"];
            XNamespace ns = SmsV2;
            XElement request = new XElement(ns + "getAccountListRequest");

            XElement answer = CallSoap(phoenix + "/EditorService", SmsV2 + "/EditorService/getAccountList", request, "alice", session);
            XElement refused = CallSoap(phoenix + "/EditorService", SmsV2 + "/EditorService/getAccountList", request, "alice", "not-the-password");

            Assert.Equal("7001", (string)answer.Descendants("accountLists").Single().Element("userid"));
            Assert.Equal("8202", (string)refused.Descendants(Common + "code").Single());
            Assert.Empty(refused.Descendants("accountLists"));
        }

        [Fact]
        public void TheAccountDownloadHandsOutTheStoredKeywordsInAFileWithItsChecksum()
        {
            XNamespace ns = SmsV3;
            string url = v3 + "/BulkJobService";
            XElement job = CallSoap(url, SmsV3 + "/BulkJobService/getAllObjects", new XElement(ns + "getAllObjectsRequest", new XElement("includeQuality", "true")), "alice", "alice-pass-1");
            string fileId = (string)job.Descendants("fileId").Single();
            XElement state = CallSoap(url, SmsV3 + "/BulkJobService/getFileState", new XElement(ns + "getFileStateRequest", new XElement("fileId", fileId)), "alice", "alice-pass-1");
            XElement paths = CallSoap(url, SmsV3 + "/BulkJobService/getFilePath", new XElement(ns + "getFilePathRequest", new XElement("fileId", fileId)), "alice", "alice-pass-1")
                .Descendants("filePaths").Single();

            byte[] file = new WebClient().DownloadData((string)paths.Element("keywordFilePath"));
            string[] rows;
            using (ZipArchive zip = new ZipArchive(new MemoryStream(file)))
            using (StreamReader r = new StreamReader(zip.Entries.Single().Open(), Encoding.GetEncoding("GB2312")))
                rows = r.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();

            Assert.Equal("3", (string)state.Descendants("isGenerated").Single());
            Assert.Equal((string)paths.Element("keywordFileMd5"), BitConverter.ToString(MD5.Create().ComputeHash(file)).Replace("-", ""), StringComparer.OrdinalIgnoreCase);
            Assert.Equal(new[] { "10301", "10302", "10303" }, rows.Select(row => row.Split('\t')[2]));
            Assert.Equal("running shoes", rows[0].Split('\t')[3]);
        }

        [Fact]
        public void UploadKeepsWhatTheValidatorsAcceptAndReportsWhatTheyRefuse()
        {
            JObject added = CallJson("CampaignService", "addCampaign", JObject.Parse(
                "{campaignTypes:[{campaignName:'Summer sandals',budget:100},{campaignName:'Winter boots',budget:20},{campaignName:'" + new string('x', 31) + "'}]}"));
            JObject deleted = CallJson("CampaignService", "deleteCampaign", JObject.Parse("{campaignIds:[10101]}"));
            JObject campaigns = CallJson("CampaignService", "getAllCampaign", new JObject());
            JObject keywords = CallJson("KeywordService", "getKeywordByAdgroupId", JObject.Parse("{adgroupIds:[10201,10202]}"));

            long[] ids = added["body"]["campaignTypes"].Select(c => (long)c["campaignId"]).ToArray();
            Assert.True(ids[0] > 0);
            Assert.Equal(new long[] { 0, 0 }, ids.Skip(1));
            Assert.Equal(new[] { "_param.campaignTypes[1].budget", "_param.campaignTypes[2].campaignName" }, added["header"]["failures"].Select(f => (string)f["position"]));
            Assert.Equal(1, (int)added["header"]["status"]);
            Assert.Equal(0, (int)deleted["header"]["status"]);
            Assert.Equal(new[] { 10102, ids[0] }, campaigns["body"]["campaignTypes"].Select(c => (long)c["campaignId"]));
            // Deleting a campaign takes its ad groups' keywords with it.
            Assert.Empty(keywords["body"]["groupKeywords"][0]["keywordTypes"]);
            Assert.Single(keywords["body"]["groupKeywords"][1]["keywordTypes"]);
        }

        [Fact]
        public void AKeywordReportHasARowPerKeywordAndDayWithTheStoredFigures()
        {
            XNamespace ns = SmsV2;
            string url = phoenix + "/ReportService";
            XElement request = new XElement(ns + "getProfessionalReportIdRequest", new XElement("reportRequestType",
                new XElement("performanceData", "click"), new XElement("performanceData", "cost"),
                new XElement("startDate", "2026-12-01T00:00:00"), new XElement("endDate", "2026-12-02T00:00:00"), new XElement("levelOfDetails", "11"), new XElement("reportType", "14")));
            string reportId = (string)CallSoap(url, SmsV2 + "/ReportService/getProfessionalReportId", request, "alice", "alice-pass-1").Descendants("reportId").Single();
            string fileUrl = (string)CallSoap(url, SmsV2 + "/ReportService/getReportFileUrl", new XElement(ns + "getReportFileUrlRequest", new XElement("reportId", reportId)), "alice", "alice-pass-1")
                .Descendants("reportFilePath").Single();

            string[][] rows = new WebClient { Encoding = Encoding.UTF8 }.DownloadString(fileUrl)
                .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(r => r.Split('\t')).ToArray();

            Assert.Equal(6, rows.Length);
            Assert.Equal(new[] { "20261201", "7001", "alice", "10101", "Spring shoes", "10201", "Running shoes", "10301", "running shoes", "21", "18.90" }, rows[0]);
            Assert.Equal("20261202", rows[3][0]);
        }
    }
}
